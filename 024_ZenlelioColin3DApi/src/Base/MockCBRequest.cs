using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request from the MockCB operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class MockCBRequest : Request
    {
        /// <summary>
        /// The pretended number of callbacks which simulates the amount of
        /// measured points
        /// </summary>
        [DataMember]
        public int NbrOfMeasurements { get; set; }
    }
}
