/*
 * Response contract returning the imported Device entries as an array on top of OperationResponse.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class ImportDevicesResponse : OperationResponse
    {
        #region Public Properties

        [DataMember]
        public Device[] Devices { get; set; }

        #endregion Public Properties
    }
}
