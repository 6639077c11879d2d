/*
 * Response returning an array of measurement Descriptors, the same array type that
 * TScanScannerCalculateAlignmentCalibrationRequest takes as input.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanScannerAlignmentCalibrationMeasurementResponse :
        OperationResponse
    {
        [DataMember]
        public Descriptor[] MeasurementDescriptors { get; set; }
    }
}
