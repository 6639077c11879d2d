/*
 * Request passing measurement Descriptors and a MaximumStandardDeviation double. Its response
 * reports the resulting StandardDeviation and whether the calibration was applied.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanScannerCalculateAlignmentCalibrationRequest :
        OperationRequest
    {
        [DataMember]
        public Descriptor[] MeasurementDescriptors { get; set; }

        [DataMember]
        public double MaximumStandardDeviation { get; set; }
    }
}
