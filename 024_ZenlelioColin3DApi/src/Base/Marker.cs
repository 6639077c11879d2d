/*
 * One marker: an integer id, a coded flag, and position and normal vectors. An absent id or flag
 * deserializes as 0 or false.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class Marker
	{
		[DataMember]
		public int MarkerId { get; set; }

		[DataMember]
		public bool IsCoded { get; set; }

		[DataMember]
		public Vector3 Position { get; set; }

		[DataMember]
		public Vector3 Normal { get; set; }
	}
}
