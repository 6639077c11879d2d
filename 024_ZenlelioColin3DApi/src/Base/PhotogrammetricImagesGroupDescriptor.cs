/*
 * Empty GroupDescriptor subtype distinguished only by its contract name.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class PhotogrammetricImagesGroupDescriptor : GroupDescriptor
	{
	}
}
