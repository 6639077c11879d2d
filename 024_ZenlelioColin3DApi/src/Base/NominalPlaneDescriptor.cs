/*
 * Adds nothing to NominalFeatureDescriptor; it is listed as a known type.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class NominalPlaneDescriptor : NominalFeatureDescriptor
	{
	}
}
