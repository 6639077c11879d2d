using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request for the SelectOutliers operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class SelectOutliersRequest : OperationRequest
    {
        /// <summary>
        /// Determines if the orientation of a feaure should be considered
        /// </summary>
        [DataMember]
        public bool ConsiderOrientation { get; set; }

        /// <summary>
        /// The descriptor of the destination data.
        /// </summary>
        [DataMember]
        public Descriptor[] DestinationDescriptors { get; set; }

        /// <summary>
        /// The maximum distance between features
        /// </summary>
        [DataMember]
        public double MaxDistance { get; set; }

        /// <summary>
        /// The descriptor of the src data.
        /// </summary>
        [DataMember]
        public Descriptor[] SourceDescriptors { get; set; }
    }
}
