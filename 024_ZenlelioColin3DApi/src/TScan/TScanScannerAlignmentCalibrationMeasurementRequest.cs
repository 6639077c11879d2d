/*
 * Request carrying an ExposureTime as a double. No unit or range is enforced in this class.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanScannerAlignmentCalibrationMeasurementRequest :
        OperationRequest
    {
        [DataMember]
        public double ExposureTime { get; set; }
    }
}
