using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request for the MatchMeasurementsToMeasurements operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class MatchMeasurementsToMeasurementsRequest : MatchRequest
    {
        /// <summary>
        /// Determines whether the manual match mode can be changed during the manual match process
        /// </summary>
        [DataMember]
        public bool AllowChangeOfManualMatchMode { get; set; }

        /// <summary>
        /// The manual match mode
        /// </summary>
        [DataMember]
        public ManualMatchMode ManualMatchMode { get; set; }

        /// <summary>
        /// Determines whether automatic pre allignment is performed after the manual match
        /// </summary>
        [DataMember]
        public bool PerformAutomaticPreAlignment { get; set; }

        /// <summary>
        /// Determines whether a bestfit is performed after the manual match
        /// </summary>
        [DataMember]
        public bool PerformBestFit { get; set; }
    }
}
