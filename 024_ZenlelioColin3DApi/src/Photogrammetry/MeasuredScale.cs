/*
 * Carries one scale result in the photogrammetry measurement descriptor's array: a deviation plus
 * two integer ids, all zero when unset.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Photogrammetry
{
    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class MeasuredScale
    {
        [DataMember]
        public double Deviation { get; set; }

        [DataMember]
        public int Id1 { get; set; }

        [DataMember]
        public int Id2 { get; set; }
    }
}
