/*
 * Response contract returning Device entries as an array, alongside the members inherited from
 * OperationResponse.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class EnumerateDevicesResponse : OperationResponse
    {
        #region Public Properties

        [DataMember]
        public Device[] Devices { get; set; }

        #endregion Public Properties
    }
}
