/*
 * Request contract listing the Device entries to delete, serialized as an array under the shared
 * API namespace.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class DeleteDevicesRequest : OperationRequest
    {
        #region Public Properties

        [DataMember]
        public Device[] Devices { get; set; }

        #endregion Public Properties
    }
}
