/*
 * Request that chooses a SelectedDevice, sets a CalibrationCenter as a Vector3 and carries an
 * IsVerifyMode flag. Its response returns one Descriptor for the measurement taken.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanTrackerInfieldCalibrationMeasurementRequest :
        OperationRequest
    {
        [DataMember]
        public TScanMeasurementDevice SelectedDevice { get; set; }

        [DataMember]
        public Vector3 CalibrationCenter { get; set; }

        [DataMember]
        public bool IsVerifyMode { get; set; }
    }
}
