/*
 * DataDescriptor subtype carrying only inherited members.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class ReferenceBarDescriptor : DataDescriptor
	{
	}
}
