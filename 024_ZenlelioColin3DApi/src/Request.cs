/*
 * This is an empty base contract for requests sent to the service; subclasses carry the payload.
 */
namespace Zenlelio.Colin3D.Api
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;
    using Zenlelio.Colin3D.Api.TScan;

    /// <summary>
    /// The serializer accepts a subclass in a Request-typed slot only if the type is known. These
    /// attributes name thirteen such types, so a new request type needs an entry here or another
    /// known-type registration.
    /// </summary>
    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07"),
    KnownType(typeof(CreateDataRequest)),
    KnownType(typeof(ReadDataRequest)),
    KnownType(typeof(UpdateDataRequest)),
    KnownType(typeof(DeleteDataRequest)),
    KnownType(typeof(GetInstanceIdRequest)),
    KnownType(typeof(GetVersionRequest)),
    KnownType(typeof(OperationRequest)),
    KnownType(typeof(StartCallbackRequest)),
    KnownType(typeof(StopCallbackRequest)),
    KnownType(typeof(MockCBRequest)),
    KnownType(typeof(TScanToggleLiveFeedbackRequest)),
    KnownType(typeof(TScanManageCADModelVisibilityRequest)),
    KnownType(typeof(TScanTrackerGetTemperatureInformationRequest))]  
    public class Request
    {
    }
}
