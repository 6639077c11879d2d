using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request for the TargetPositioning operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class TargetPositioningRequest : OperationRequest
    {
        /// <summary>
        /// The descriptors of the measurements used for target positioning
        /// </summary>
        [DataMember]
        public Descriptor[] MeasurementDescriptors { get; set; }

        /// <summary>
        /// The descriptors of the nominal features used for target positioning
        /// </summary>
        [DataMember]
        public Descriptor[] NominalFeatureDescriptors { get; set; }

        /// <summary>
        /// The postion tolerance used during target positioning
        /// </summary>
        [DataMember]
        public double PositionTolerance { get; set; }
    }
}
