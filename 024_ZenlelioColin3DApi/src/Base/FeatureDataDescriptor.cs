/*
 * Base for extracted feature descriptors; it adds a string feature id and an integer extraction
 * quality to DataDescriptor. Its KnownType list lets each listed feature subtype deserialize where
 * this base type is declared.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
	[KnownType(typeof(BoundaryDataDescriptor))]
	[KnownType(typeof(FoldPointDataDescriptor))]
	[KnownType(typeof(PointDataDescriptor))]
	[KnownType(typeof(CircleDataDescriptor))]
	[KnownType(typeof(RectangleDataDescriptor))]
	[KnownType(typeof(SlotDataDescriptor))]
	[KnownType(typeof(PlaneDataDescriptor))]
	[KnownType(typeof(MarkerDataDescriptor))]
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class FeatureDataDescriptor : DataDescriptor
	{
		[DataMember]
		public string FeatureId { get; set; }

		[DataMember]
		public int ExtractionQuality { get; set; }
	}
}
