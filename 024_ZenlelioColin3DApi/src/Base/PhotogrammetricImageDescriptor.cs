/*
 * Image descriptor holding an exposure-times array, an orientation flag, and counts of image
 * points and coded image points. An absent ExposureTimes stays null.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class PhotogrammetricImageDescriptor : DataDescriptor
	{
		[DataMember]
		public double[] ExposureTimes { get; set; }
		[DataMember]
		public bool IsOriented { get; set; }
		[DataMember]
		public int NumberOfImagePoints { get; set; }
		[DataMember]
		public int NumberOfCodedImagePoints { get; set; }
	}
}
