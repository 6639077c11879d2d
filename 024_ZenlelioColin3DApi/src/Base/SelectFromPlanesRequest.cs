using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base.Model;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request for the SelectFromPlanes operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class SelectFromPlanesRequest : OperationRequest
    {
        /// <summary>
        /// The local planes 
        /// </summary>
        [DataMember]
        public Plane[] LocalPlanes { get; set; }

        /// <summary>
        /// The available selection modes
        /// </summary>
        [DataMember]
        public PlaneSelectionMode AvailableSelectionModes { get; set; }

        /// <summary>
        /// The world planes
        /// </summary>
        [DataMember]
        public Plane[] WorldPlanes { get; set; }

        /// <summary>
        /// The allow change of workflow mode setting
        /// </summary>
        [DataMember]
        public bool AllowChangeOfWorkflowMode { get; set; }

        /// <summary>
        /// The selection mode
        /// </summary>
        [DataMember]
        public PlaneSelectionMode SelectionMode { get; set; }

        /// <summary>
        /// The descriptors of the source data
        /// </summary>
        [DataMember]
        public Descriptor[] SourceDescriptors { get; set; }

        /// <summary>
        /// The workflow mode
        /// </summary>
        [DataMember]
        public PlaneSelectionWorkflowMode WorkflowMode { get; set; }
    }
}
