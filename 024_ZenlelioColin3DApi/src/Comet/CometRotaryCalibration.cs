/*
 * Calibration record with four CometRotaryAxis values, a rotary and a tilt axis in local and in
 * world form, plus one tilt angle stored as a double.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class CometRotaryCalibration
    {
        [DataMember]
        public CometRotaryAxis LocalRotaryAxis { get; set; }

        [DataMember]
        public CometRotaryAxis LocalTiltAxis { get; set; }

        [DataMember]
        public double RotaryAxisCalibrationTiltAngle { get; set; }

        [DataMember]
        public CometRotaryAxis WorldRotaryAxis { get; set; }

        [DataMember]
        public CometRotaryAxis WorldTiltAxis { get; set; }
    }
}
