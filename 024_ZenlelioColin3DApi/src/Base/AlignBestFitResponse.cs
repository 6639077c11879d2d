/*
 * Result contract for a best-fit alignment that adds fit statistics to the quality and
 * transformation inherited from MatchResponse.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class AlignBestFitResponse : MatchResponse
    {
        #region Public Properties

        [DataMember]
        public double Convergence { get; set; }

        [DataMember]
        public double MeanDistance { get; set; }

        /// <summary>
        /// The property name, spelling included, becomes the serialized element name, so renaming
        /// it breaks the wire contract.
        /// </summary>
        [DataMember]
        public int NumberOfCorrespondencies { get; set; }

        [DataMember]
        public int NumberOfIterations { get; set; }

        [DataMember]
        public double StandardDeviation { get; set; }

        #endregion Public Properties
    }
}
