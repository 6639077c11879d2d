/*
 * Operation response adding a single AlignmentFeaturesQuality member, which keeps its default
 * value when the element is absent from the message.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class CheckAlignmentFeaturesResponse : OperationResponse
	{
		[DataMember]
		public AlignmentFeaturesQuality AlignmentFeaturesQuality { get; set; }
	}
}
