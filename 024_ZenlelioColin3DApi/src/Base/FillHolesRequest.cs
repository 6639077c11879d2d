using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request for the FillHoles operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class FillHolesRequest : OperationRequest
    {
        /// <summary>
        /// Descriptors of the result meshes
        /// </summary>
        [DataMember]
        public Descriptor[] ResultMeshDescriptors { get; set; }

        /// <summary>
        /// Determines if the boundary should be corrected
        /// </summary>
        [DataMember]
        public bool CorrectBoundary { get; set; }

        /// <summary>
        /// The hole filling mode
        /// </summary>
        [DataMember]
        public HoleFillingMode FillingMode { get; set; }

        /// <summary>
        /// The maximum diameter of a hole to be fileld
        /// </summary>
        [DataMember]
        public double MaxHoleDiameter { get; set; }
    }
}
