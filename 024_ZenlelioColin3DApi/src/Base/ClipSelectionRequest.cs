using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request for the ClipSelection operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class ClipSelectionRequest : OperationRequest
    {
        /// <summary>
        /// The source descriptor
        /// </summary>
        [DataMember]
        public Descriptor[] SourceDescriptors { get; set; }
    }
}
