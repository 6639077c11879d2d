/*
 * Memberless request and reply types for stopping the sensor position callback, plus the matching
 * start request.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class StopTScanSensorPositionCallbackRequest : StopCallbackRequest
    {
    }

    /// <summary>
    /// This is the start request for the same callback, so it derives from StartCallbackRequest,
    /// not from the stop base.
    /// </summary>
    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class StartTScanSensorPositionCallbackRequest : StartCallbackRequest
    {
    }

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class StopTScanSensorPositionCallbackResponse : StopCallbackResponse
    {
    }
}
