/*
 * Adds nothing to FeatureDataDescriptor, which names it among its known types.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class BoundaryDataDescriptor : FeatureDataDescriptor
	{
	}
}
