using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
	/// <summary>
	/// No members; result via OperationResponse.
	/// </summary>
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class CreateRecoveryPointResponse : OperationResponse
	{
	}
}
