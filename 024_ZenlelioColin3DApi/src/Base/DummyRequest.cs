using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// A dummy request
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class DummyRequest : OperationRequest
    {
        /// <summary>
        /// The dummy request container
        /// </summary>
        [DataMember]
        public Vector3 Hurz { get; set; }
    }
}
