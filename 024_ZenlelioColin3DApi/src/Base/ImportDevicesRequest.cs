/*
 * Request contract listing one or more file paths to import devices from, as a string array.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class ImportDevicesRequest : OperationRequest
    {
        #region Public Properties

        [DataMember]
        public string[] FilePaths { get; set; }

        #endregion Public Properties
    }
}
