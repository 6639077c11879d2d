using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// A surface profile 
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class SurfaceProfileDescriptor : DataDescriptor
    {
        /// <summary>
        /// The maximum deviation of the surface profile
        /// </summary>
        [DataMember]
        public double MaxDeviation { get; set; }

        /// <summary>
        /// The minimum deviation of the surface profile
        /// </summary>
        [DataMember]
        public double MinDeviation { get; set; }

        /// <summary>
        /// The average deviation of the surface profile
        /// </summary>
        [DataMember]
        public double AverageDeviation { get; set; }

        /// <summary>
        /// The average absolute deviation of the surface profile
        /// </summary>
        [DataMember]
        public double AverageAbsoluteDeviation { get; set; }

        /// <summary>
        /// The standard deviation of the surface profile
        /// </summary>
        [DataMember]
        public double StandardDeviation { get; set; }
    }
}
