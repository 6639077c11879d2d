/*
 * Response returning the read items as a Descriptor array, the same shape as CreateDataResponse.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class ReadDataResponse : Response
	{
		[DataMember]
		public Descriptor[] Descriptors { get; set; }
	}
}
