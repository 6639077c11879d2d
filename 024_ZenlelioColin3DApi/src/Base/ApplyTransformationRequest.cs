using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request for a transformation operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class ApplyTransformationRequest : OperationRequest
    {
        /// <summary>
        /// The destination descriptor.
        /// </summary>
        /// <value>The destination descriptor.</value>
        [DataMember]
        public Descriptor[] DestinationDescriptors { get; set; }

        /// <summary>
        /// The transformation matrix
        /// </summary>
        /// <value>The transformation matrix.</value>
        [DataMember]
        public Matrix4 Transformation { get; set; }
    }
}
