/*
 * Request contract carrying an array of Device entries to activate, serialized under the shared
 * API namespace.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class ActivateDevicesRequest : OperationRequest
    {
        #region Public Properties

        [DataMember]
        public Device[] Devices { get; set; }

        #endregion Public Properties
    }
}
