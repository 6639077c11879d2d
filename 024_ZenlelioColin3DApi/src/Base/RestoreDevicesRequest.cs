/*
 * Request contract naming a single file path for restoring devices.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class RestoreDevicesRequest : OperationRequest
    {
        #region Public Properties

        [DataMember]
        public string FilePath { get; set; }

        #endregion Public Properties
    }
}
