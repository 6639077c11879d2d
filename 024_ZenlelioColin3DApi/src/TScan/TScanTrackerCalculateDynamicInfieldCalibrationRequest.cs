/*
 * Request giving four numeric limits: maximum angles to the X, Y and Z axes and a maximum sigma
 * value. Its response reports a ResultingSigmaValue and whether the calibration was applied. No
 * units or ranges are checked here.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanTrackerCalculateDynamicInfieldCalibrationRequest :
        OperationRequest
    {
        [DataMember]
        public double MaximumAngleToXAxis { get; set; }

        [DataMember]
        public double MaximumAngleToYAxis { get; set; }

        [DataMember]
        public double MaximumAngleToZAxis { get; set; }

        [DataMember]
        public double MaximumSigmaValue { get; set; }
    }
}
