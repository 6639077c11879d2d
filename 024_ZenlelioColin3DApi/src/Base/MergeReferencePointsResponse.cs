/*
 * Empty response contract; its data comes only from OperationResponse.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class MergeReferencePointsResponse : OperationResponse
    {
    }
}
