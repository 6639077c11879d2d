/*
 * Empty response contract; ExportTiePointsResponse derives from it.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class ExportResponse : OperationResponse
    {
    }
}
