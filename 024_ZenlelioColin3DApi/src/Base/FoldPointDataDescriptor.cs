/*
 * Adds nothing to FeatureDataDescriptor, which names it among its known types.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Navigator;
namespace Zenlelio.Colin3D.Api.Base
{
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class FoldPointDataDescriptor : FeatureDataDescriptor
	{
	}
}
