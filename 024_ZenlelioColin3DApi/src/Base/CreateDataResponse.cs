/*
 * Derives from Response rather than OperationResponse and returns the created items as a
 * Descriptor array.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class CreateDataResponse : Response
	{
		[DataMember]
		public Descriptor[] Descriptors { get; set; }
	}
}
