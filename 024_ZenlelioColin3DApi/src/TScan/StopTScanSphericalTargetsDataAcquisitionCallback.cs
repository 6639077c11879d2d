/*
 * Memberless request and reply subtypes of the stop-callback contracts that end the spherical
 * targets data acquisition callback; only their types distinguish them.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class StopTScanSphericalTargetsDataAcquisitionCallbackRequest : StopCallbackRequest
    {
    }

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class StopTScanSphericalTargetsDataAcquisitionCallbackResponse : StopCallbackResponse
    {
    }
}
