/*
 * Request that carries one TScanScannerMeasurementParameters value, its only member beyond
 * OperationRequest.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanSetScannerMeasurementParametersRequest :
        OperationRequest
    {
        [DataMember]
        public TScanScannerMeasurementParameters ScannerMeasurementParameters { get; set; }
    }
}
