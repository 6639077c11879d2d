/*
 * Request that carries one Matrix4 transformation for the tracker coordinate system.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.TScan
{
    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class TScanTransformTrackerCoordinateSystemRequest : OperationRequest
    {
        /// <summary>
        /// Nothing in this class validates the matrix before it is sent.
        /// </summary>
        [DataMember]
        public Matrix4 Transformation { get; set; }

        public TScanTransformTrackerCoordinateSystemRequest()
        {
        }
    }
}
