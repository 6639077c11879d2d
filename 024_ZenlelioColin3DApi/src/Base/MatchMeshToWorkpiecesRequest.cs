/*
 * Empty request deriving from MatchRequest and adding no members.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class MatchMeshToWorkpiecesRequest : MatchRequest
    {
    }
}
