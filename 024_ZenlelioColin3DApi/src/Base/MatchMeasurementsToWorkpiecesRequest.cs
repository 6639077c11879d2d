using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request for the MatchMeasurementsToWorkpieces operation  
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class MatchMeasurementsToWorkpiecesRequest : MatchRequest
    {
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
