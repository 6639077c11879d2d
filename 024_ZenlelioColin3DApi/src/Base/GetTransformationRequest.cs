using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request for transforming an airy descriptor
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class GetTransformationRequest : OperationRequest
    {
        /// <summary>
        /// The descriptor of the source data
        /// </summary>
        [DataMember]
        public Descriptor SourceDescriptor { get; set; }
    }
}
