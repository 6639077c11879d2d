/*
 * Response returning a ResultingSigmaValue double and a WasCalibrationApplied flag. These read as
 * zero and false when unset.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanTrackerCalculateDynamicInfieldCalibrationResponse :
        OperationResponse
    {
        [DataMember]
        public double ResultingSigmaValue { get; set; }

        [DataMember]
        public bool WasCalibrationApplied { get; set; }
    }
}
