/*
 * Empty response deriving directly from Response rather than OperationResponse.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class MockCBResponse : Response
    {
    }
}
