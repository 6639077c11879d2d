/*
 * A memberless StartCallbackResponse subtype returned when the touch probe data acquisition
 * callback is started.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class StartTScanTouchProbeDataAcquisitionCallbackResponse : StartCallbackResponse
    {
    }
}
