/*
 * Response contract returning a single MessageBarResult value in Result, on top of
 * OperationResponse.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class ReadMessageBarStatusResponse : OperationResponse
    {
        #region Public Properties

        [DataMember]
        public MessageBarResult Result { get; set; }

        #endregion Public Properties
    }
}
