/*
 * Adds a marker id and a coded flag, the same pair that Marker holds as MarkerId and IsCoded.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class NominalMarkerDescriptor : NominalFeatureDescriptor
	{
		[DataMember]
		public int MarkerId { get; set; }
		[DataMember]
		public bool IsMarkerCoded { get; set; }
	}
}
