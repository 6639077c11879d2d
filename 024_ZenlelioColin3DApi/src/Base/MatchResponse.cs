/*
 * Base result contract for the matching responses, carrying the matching quality and the Matrix4
 * transformation that every derived response inherits.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class MatchResponse : OperationResponse
    {
        #region Public Properties

        [DataMember]
        public MatchingQuality MatchingQuality { get; set; }

        [DataMember]
        public Matrix4 Transformation { get; set; }

        #endregion Public Properties
    }
}
