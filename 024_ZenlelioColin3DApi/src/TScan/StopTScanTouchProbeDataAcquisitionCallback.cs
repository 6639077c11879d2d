/*
 * This file holds five memberless callback control types. They are the stop request and reply for
 * touch probe data acquisition, the matching start request, and the start and stop requests for
 * scanner data acquisition.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class StopTScanTouchProbeDataAcquisitionCallbackRequest : StopCallbackRequest
    {
    }

    /// <summary>
    /// This derives from StartCallbackRequest, so it is a start request even though it sits among
    /// the stop types.
    /// </summary>
    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class StartTScanTouchProbeDataAcquisitionCallbackRequest : StartCallbackRequest
    {
    }	

    /// <summary>
    /// The scanner counterpart; its reply is StartTScanScannerDataAcquisitionCallbackResponse,
    /// declared in its own file.
    /// </summary>
    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class StartTScanScannerDataAcquisitionCallbackRequest : StartCallbackRequest
    {
    } 

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class StopTScanScannerDataAcquisitionCallbackRequest : StopCallbackRequest
    {
    }

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class StopTScanTouchProbeDataAcquisitionCallbackResponse : StopCallbackResponse
    {
    }
}
