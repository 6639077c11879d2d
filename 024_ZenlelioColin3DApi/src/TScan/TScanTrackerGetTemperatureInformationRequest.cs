/*
 * Request with no members that derives from Request rather than OperationRequest.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanTrackerGetTemperatureInformationRequest :
        Request
    {
    }
}
