using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request for points to points match
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class MatchPointsToPointsRequest : MatchRequest
    {
        /// <summary>
        /// The search distance
        /// </summary>
        [DataMember]
        public double SearchDistance { get; set; }

        /// <summary>
        /// The tolerance
        /// </summary>
        [DataMember]
        public double Tolerance { get; set; }
    }
}
