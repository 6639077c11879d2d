using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// A request to hide a message bar item
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class HideMessageBarRequest : OperationRequest
    {
        /// <summary>
        /// The id of the message bar item to hide
        /// </summary>
        [DataMember]
        public System.Guid MessageBarId { get; set; }
    }
}
