/*
 * Describes a plane as a Normal vector plus a scalar Distance, both serialized members.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class Plane
	{
		[DataMember]
		public double Distance { get; set; }

		[DataMember]
		public Vector3 Normal { get; set; }
	}
}
