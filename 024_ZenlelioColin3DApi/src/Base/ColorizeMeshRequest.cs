using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request for the ColorizeMesh operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class ColorizeMeshRequest : OperationRequest
    {
        /// <summary>
        /// The measurement descriptors
        /// </summary>
        [DataMember]
        public Descriptor[] MeasurementDescriptors { get; set; }

        /// <summary>
        /// The result mesh descriptors
        /// </summary>
        [DataMember]
        public Descriptor[] ResultMeshDescriptors { get; set; }
    }
}
