/*
 * Reports mesh-creation statistics: edge lengths, errors, marker and triangle counts, plus a
 * ResultMeshDescriptor. Any member absent from the message deserializes as zero or null.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class CreateMeshResponse : OperationResponse
	{
		/// <summary>
		/// No Order is set, so the serializer writes these members alphabetically after the
		/// inherited ones, not in declaration order.
		/// </summary>
		[DataMember]
		public double AverageEdgeLength { get; set; }
		[DataMember]
		public double AverageError { get; set; }
		[DataMember]
		public double MaxEdgeLength { get; set; }
		[DataMember]
		public double MaxError { get; set; }
		[DataMember]
		public int NumberOfProcessedMarkers { get; set; }
		[DataMember]
		public int NumberOfTriangles { get; set; }
		[DataMember]
		public int NumberOfUnprocessedMarkers { get; set; }
		[DataMember]
		public ResultMeshDescriptor ResultMeshDescriptor { get; set; }
	}
}
