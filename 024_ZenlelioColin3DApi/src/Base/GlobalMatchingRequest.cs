using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request for the GlobalMatching operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class GlobalMatchingRequest : OperationRequest
    {
        /// <summary>
        /// Determines if the gap should be analyzed during global matching
        /// </summary>
        [DataMember]
        public bool AnalyzeGap { get; set; }

        /// <summary>
        /// Determines if the maximum gap be automatically adjusted
        /// </summary>
        [DataMember]
        public bool AutoAdjustMaxGap { get; set; }

        /// <summary>
        /// The maximum gap size which can be traversed by the algorithm
        /// </summary>
        [DataMember]
        public double MaxGap { get; set; }
    }
}
