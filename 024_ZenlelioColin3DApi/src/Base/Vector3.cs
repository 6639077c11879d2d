using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// A container for a three dimensional vector
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class Vector3
    {
        /// <summary>
        /// The X component of the vector
        /// </summary>
        [DataMember]
        public double X { get; set; }

        /// <summary>
        /// The Y component of the vector
        /// </summary>
        [DataMember]
        public double Y { get; set; }

        /// <summary>
        /// The Z component of the vector
        /// </summary>
        [DataMember]
        public double Z { get; set; }
    }
}
