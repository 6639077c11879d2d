/*
 * Serializable pair of doubles, one rotary angle and one tilt angle.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class CometRotaryPosition
    {
        [DataMember]
        public double RotaryAngle { get; set; }

        [DataMember]
        public double TiltAngle { get; set; }
    }
}
