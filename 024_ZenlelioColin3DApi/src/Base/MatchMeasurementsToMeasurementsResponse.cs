/*
 * Surface-matching result contract adding convergence, mean distance, correspondence and iteration
 * counts, standard deviation and failure reasons to MatchResponse.
 */
using System;
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class MatchMeasurementsToMeasurementsResponse : MatchResponse
    {
        #region Public Properties

        /// <summary>
        /// Double is System.Double, identical to double; the using System line lets the name
        /// resolve.
        /// </summary>
        [DataMember]
        public Double Convergence { get; set; }

        [DataMember]
        public SurfaceMatchingFailureReasons FailureReasons { get; set; }

        [DataMember]
        public Double MeanDistance { get; set; }

        [DataMember]
        public int NumberOfCorrespondencies { get; set; }

        [DataMember]
        public int NumberOfIterations { get; set; }

        [DataMember]
        public Double StandardDeviation { get; set; }

        #endregion Public Properties
    }
}
