/*
 * Response contract with global-matching statistics: averages and maxima of marker shift and
 * standard deviation, some taken before global matching, a gap percentile, and an array of
 * statistics per measurement.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class GlobalMatchingResponse : OperationResponse
    {
        #region Public Properties
        [DataMember]
        public double AverageMaxMarkerShift { get; set; }

        [DataMember]
        public double AverageStandardDeviation { get; set; }

        [DataMember]
        public double AverageStandardDeviationBeforeGlobalMatching { get; set; }

        [DataMember]
        public double GapPercentile { get; set; }

        [DataMember]
        public double MaxMarkerShift { get; set; }

        [DataMember]
        public double MaxStandardDeviation { get; set; }

        [DataMember]
        public double MaxStandardDeviationBeforeGlobalMatching { get; set; }

        /// <summary>
        /// An array of GlobalMatchingMeasurementStatistics entries; the summary values above are
        /// separate members and are not computed from it here.
        /// </summary>
        [DataMember]
        public GlobalMatchingMeasurementStatistics[] Statistics { get; set; }

        #endregion Public Properties
    }
}
