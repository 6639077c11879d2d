/*
 * Device subtype, listed in Device's known types, that adds one serialized ArtifactProperties
 * member.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class ArtifactDevice: Device
	{
		[DataMember]
		public ArtifactProperties ArtifactProperties { get; set; }
	}
}
