/*
 * Memberless request and reply subtypes of the start-callback contracts; only the concrete type
 * marks them as the touch probe button callback.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class StartTScanTouchProbeButtonCallbackRequest : StartCallbackRequest
    {
    }

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class StartTScanTouchProbeButtonCallbackResponse : StartCallbackResponse
    {
    }
}
