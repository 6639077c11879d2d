/*
 * This is an empty base contract for data pushed through callbacks. Its KnownType list lets the
 * data contract serializer carry any listed subclass wherever a CallbackData is declared.
 */
namespace Zenlelio.Colin3D.Api
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;
    using Zenlelio.Colin3D.Api.Comet;
    using Zenlelio.Colin3D.Api.Photogrammetry;
    using Zenlelio.Colin3D.Api.TScan;

    /// <summary>
    /// A payload type missing from this list cannot be sent or received as CallbackData, so each
    /// new callback payload needs an entry here or another known-type registration.
    /// </summary>
    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07"),
    KnownType(typeof(MockCBCallbackData)),
    KnownType(typeof(ProgressCallbackData)),
    KnownType(typeof(TScanSensorPositionCallbackData)),
    KnownType(typeof(TScanTouchProbeDataAcquisitionCallbackData)),
    KnownType(typeof(TScanSphericalTargetsDataAcquisitionCallbackData)),
    KnownType(typeof(TScanScannerDataAcquisitionCallbackData)),
    KnownType(typeof(CometAcquisitionCallbackData)),
    KnownType(typeof(TScanTouchProbeButtonCallbackData)),
    KnownType(typeof(PhotogrammetryAcquisitionCallbackData))]
    public class CallbackData
    {

    }
}
