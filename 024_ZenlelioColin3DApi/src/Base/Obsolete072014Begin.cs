/*
 * Keeps two older matching result contracts marked Obsolete in favour of
 * MatchPointsToPointsRequest and MatchPointsToPointsResponse; both still serialize under the
 * shared namespace.
 */
using System;
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// Obsolete without the error flag only raises a compiler warning where the type is used, so
    /// existing callers still build.
    /// </summary>
    [Obsolete("Use MatchPointsToPointsRequest and MatchPointsToPointsResponse instead.")]
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class MatchMeasurementsToReferencePointsResponse : MatchResponse
    {
        #region Public Properties

        [DataMember]
        public double MaxDeviation { get; set; }

        [DataMember]
        public double MedianDeviation { get; set; }

        [DataMember]
        public int NumberOfMatchedPoints { get; set; }

        [DataMember]
        public double ScaleFactor { get; set; }

        #endregion Public Properties
    }

    /// <summary>
    /// Carries the same members as the class above, except for ScaleFactor.
    /// </summary>
    [Obsolete("Use MatchPointsToPointsRequest and MatchPointsToPointsResponse instead.")]
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class MatchMeasurementsToTiePointsResponse : MatchResponse
    {
        #region Public Properties

        [DataMember]
        public double MaxDeviation { get; set; }

        [DataMember]
        public double MedianDeviation { get; set; }

        [DataMember]
        public int NumberOfMatchedPoints { get; set; }

        #endregion Public Properties
    }
}
