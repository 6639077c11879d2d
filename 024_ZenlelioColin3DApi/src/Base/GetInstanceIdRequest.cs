/*
 * Empty request deriving directly from Request, not from OperationRequest.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class GetInstanceIdRequest : Request
    {
    }
}
