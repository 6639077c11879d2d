/*
 * Empty request contract; the request type alone asks for the instance configuration.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class GetInstanceConfigurationRequest : OperationRequest
    {
    }
}
