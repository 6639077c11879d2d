/*
 * Response to the tracker coordinate system transformation request; it adds no members to the base
 * response.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.TScan
{
    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class TScanTransformTrackerCoordinateSystemResponse : OperationResponse
    {
        public TScanTransformTrackerCoordinateSystemResponse()
        {
        }
    }
}
