/*
 * Request for a measurement device selection, carrying only an IsVerifyMode flag beyond
 * OperationRequest.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanMeasurementDeviceSelectionRequest :
        OperationRequest
    {
        [DataMember]
        public bool IsVerifyMode { get; set; }
    }
}
