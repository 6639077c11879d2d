/*
 * Empty subtype named in StartCallbackRequest's known types, so it deserializes through that base.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class StartProgressCallbackRequest : StartCallbackRequest
	{
	}
}
