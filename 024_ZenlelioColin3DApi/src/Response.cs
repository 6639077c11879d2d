/*
 * This is an empty base contract for service replies and mirrors Request. Its KnownType list names
 * eleven subclasses the serializer may place where a Response is declared, and a reply of any
 * other type needs its own registration.
 */
namespace Zenlelio.Colin3D.Api
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;
    using Zenlelio.Colin3D.Api.TScan;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07"),
    KnownType(typeof(CreateDataResponse)),
    KnownType(typeof(ReadDataResponse)),
    KnownType(typeof(UpdateDataResponse)),
    KnownType(typeof(DeleteDataResponse)),
    KnownType(typeof(GetInstanceIdResponse)),
    KnownType(typeof(GetVersionResponse)),
    KnownType(typeof(OperationResponse)),
    KnownType(typeof(StartCallbackResponse)),
    KnownType(typeof(StopCallbackResponse)),
    KnownType(typeof(MockCBResponse)),
    KnownType(typeof(TScanTrackerGetTemperatureInformationResponse))]
    public class Response
    {
    }
}
