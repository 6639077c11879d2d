/*
 * Request to verify sensor markers; it carries nothing beyond OperationRequest.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanSensorVerifyMarkersRequest :
        OperationRequest
    {
    }
}
