/*
 * A request and reply pair, both memberless subtypes of the generic start-callback contracts. They
 * select the spherical targets data acquisition callback by type alone.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class StartTScanSphericalTargetsDataAcquisitionCallbackRequest : StartCallbackRequest
    {
    }

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class StartTScanSphericalTargetsDataAcquisitionCallbackResponse : StartCallbackResponse
    {
    }
}
