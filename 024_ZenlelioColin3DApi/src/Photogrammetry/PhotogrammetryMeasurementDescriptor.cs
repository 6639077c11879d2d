/*
 * Describes a photogrammetry measurement result: a texture flag, scale deviations, median and RMS
 * vectors and a sigma value.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Photogrammetry
{
    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class PhotogrammetryMeasurementDescriptor : DataDescriptor
    {
        [DataMember]
        public bool HasTextureData { get; set; }

        /// <summary>
        /// The array may be null or empty, and the serializer keeps null distinct from an empty
        /// array.
        /// </summary>
        [DataMember]
        public MeasuredScale[] MeasuredScales { get; set; }

        [DataMember]
        public Vector3 Median { get; set; }

        [DataMember]
        public Vector3 Rms { get; set; }

        [DataMember]
        public double Sigma0 { get; set; }
    }
}
