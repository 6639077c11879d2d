using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request for the EditSelection operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class EditSelectionRequest : OperationRequest
    {
        /// <summary>
        /// The selection modifier
        /// </summary>
        [DataMember]
        public SelectionModifier Modifier { get; set; }

        /// <summary>
        /// The source descriptors
        /// </summary>
        [DataMember]
        public Descriptor[] SourceDescriptors { get; set; }
    }
}
