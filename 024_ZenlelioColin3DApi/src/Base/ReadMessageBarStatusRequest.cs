using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// A request to read a message bar status
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class ReadMessageBarStatusRequest : OperationRequest
    {
        /// <summary>
        /// The id of the message bar item to read the status for
        /// </summary>
        [DataMember]
        public System.Guid MessageBarId { get; set; }
    }
}
