/*
 * Memberless request and reply subtypes of the stop-callback contracts; only their types mark them
 * as ending the touch probe button callback.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class StopTScanTouchProbeButtonCallbackRequest : StopCallbackRequest
    {
    }

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class StopTScanTouchProbeButtonCallbackResponse : StopCallbackResponse
    {
    }
}
