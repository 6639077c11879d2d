/*
 * Response returning a StandardDeviation value and a separate WasCalibrationApplied flag. These
 * read as zero and false when unset.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanScannerCalculateAlignmentCalibrationResponse :
        OperationResponse
    {
        [DataMember]
        public double StandardDeviation { get; set; }

        [DataMember]
        public bool WasCalibrationApplied { get; set; }
    }
}
