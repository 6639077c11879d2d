/*
 * Pairs a Position vector with a Direction vector, both serialized as data members.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class Point3D
	{
		[DataMember]
		public Vector3 Direction { get; set; }

		[DataMember]
		public Vector3 Position { get; set; }
	}
}
