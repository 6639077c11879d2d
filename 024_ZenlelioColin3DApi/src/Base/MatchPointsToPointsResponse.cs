/*
 * Point-matching result contract adding deviation statistics (max, min, median, average, standard
 * deviation), matched and source point counts, a scale factor and PointMatchingFailureReasons to
 * MatchResponse.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class MatchPointsToPointsResponse : MatchResponse
    {
        #region Public Properties

        /// <summary>
        /// Uses PointMatchingFailureReasons, unlike the surface-matching responses, which use
        /// SurfaceMatchingFailureReasons.
        /// </summary>
        [DataMember]
        public PointMatchingFailureReasons FailureReasons { get; set; }

        [DataMember]
        public double MaxDeviation { get; set; }

        [DataMember]
        public double MinDeviation { get; set; }

        [DataMember]
        public double MedianDeviation { get; set; }

        [DataMember]
        public double AverageDeviation { get; set; }

        [DataMember]
        public double StandardDeviation { get; set; }

        /// <summary>
        /// Read together with NumberOfSourcePoints, it gives the matched share, for example 8 of 10
        /// source points.
        /// </summary>
        [DataMember]
        public int NumberOfMatchedPoints { get; set; }

        [DataMember]
        public int NumberOfSourcePoints { get; set; }

        [DataMember]
        public double ScaleFactor { get; set; }

        #endregion Public Properties
    }
}
