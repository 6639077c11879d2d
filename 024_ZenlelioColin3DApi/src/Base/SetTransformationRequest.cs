using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request for transformation of an airy descriptor
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class SetTransformationRequest : OperationRequest
    {
        /// <summary>
        /// The destination descriptor of destination data
        /// </summary>
        [DataMember]
        public Descriptor DestinationDescriptor { get; set; }

        /// <summary>
        /// The transformation of the destination data
        /// </summary>
        [DataMember]
        public Matrix4 Transformation { get; set; }
    }
}
