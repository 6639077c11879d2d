/*
 * Holds the same edge-length, error and triangle statistics as CreateMeshResponse, without the
 * marker counts or mesh descriptor. An absent member deserializes as zero.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class DecimateMeshResponse : OperationResponse
	{
		[DataMember]
		public double AverageEdgeLength { get; set; }
		[DataMember]
		public double AverageError { get; set; }
		[DataMember]
		public double MaxEdgeLength { get; set; }
		[DataMember]
		public double MaxError { get; set; }
		[DataMember]
		public int NumberOfTriangles { get; set; }
	}
}
