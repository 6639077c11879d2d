using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request for the AlignBestFit operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class AlignBestFitRequest : MatchRequest
    {
        /// <summary>
        /// Gets or sets the search distance.
        /// </summary>
        /// <value>The search distance.</value>
        [DataMember]
        public double SearchDistance { get; set; }
    }
}
