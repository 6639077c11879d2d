/*
 * A memberless StartCallbackResponse subtype for starting the scanner data acquisition callback;
 * only its type distinguishes it.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class StartTScanScannerDataAcquisitionCallbackResponse : StartCallbackResponse
    {
    }
}
