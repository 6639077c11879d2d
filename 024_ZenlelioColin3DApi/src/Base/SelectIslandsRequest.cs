using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request for the SelectIslands operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class SelectIslandsRequest : OperationRequest
    {
        /// <summary>
        /// Maximum island size
        /// </summary>
        [DataMember]
        public int MaxIslandSize { get; set; }

        /// <summary>
        /// The descriptor of source data
        /// </summary>
        [DataMember]
        public Descriptor[] SourceDescriptors { get; set; }
    }
}
