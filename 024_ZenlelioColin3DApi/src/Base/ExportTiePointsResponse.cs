/*
 * Empty response contract deriving from ExportResponse and adding no members of its own.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class ExportTiePointsResponse : ExportResponse
    {
    }
}
