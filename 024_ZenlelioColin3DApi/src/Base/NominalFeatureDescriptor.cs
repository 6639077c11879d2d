/*
 * Base for nominal feature descriptors, storing both a FeatureId string and a
 * FeatureDataDescriptorId string. Its KnownType list lets each of the eight listed nominal
 * subtypes deserialize where this base type is declared, so a new subtype must be added there.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
	[KnownType(typeof(NominalBoundaryDescriptor))]
	[KnownType(typeof(NominalFoldPointDescriptor))]
	[KnownType(typeof(NominalPointDescriptor))]
	[KnownType(typeof(NominalCircleDescriptor))]
	[KnownType(typeof(NominalRectangleDescriptor))]
	[KnownType(typeof(NominalSlotDescriptor))]
	[KnownType(typeof(NominalPlaneDescriptor))]
	[KnownType(typeof(NominalMarkerDescriptor))]
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class NominalFeatureDescriptor: DataDescriptor
	{
		[DataMember]
		public string FeatureDataDescriptorId { get; set; }

		[DataMember]
		public string FeatureId { get; set; }
	}
}
