/*
 * Defines the duplex service contract. A client obtains a Request by name, either empty or
 * initialized from default or current values, can ask CanProcess about it, and then passes it to
 * Process to get a Response. The service pushes notifications back through IColin3DCallback.
 */
namespace Zenlelio.Colin3D.Api
{
	using System.ServiceModel;
	using System.Runtime.InteropServices;

	// Contract interface used by the COLIN3D Automation Interface
	[ServiceContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07", CallbackContract = typeof(IColin3DCallback))]
	[ServiceKnownType("GetKnownTypes", typeof(KnownTypeRegistry))]
	[Guid("CE2096B7-ACF6-46BB-87AB-9BD2E79AC806")]
  public interface IColin3D
  {
    [OperationContract]
    [FaultContract(typeof(FatalFault))]
    [FaultContract(typeof(ArgumentFault))]
    bool CanProcess(Request request);

		[OperationContract]
		[FaultContract(typeof(FatalFault))]
		[FaultContract(typeof(ArgumentFault))]
		Request CreateAndInitRequest(string requestName, ParamAllocation initialization);

		[OperationContract]
		[FaultContract(typeof(FatalFault))]
		[FaultContract(typeof(ArgumentFault))]
		Request CreateRequest(string requestName);

    /// <summary>
    /// Process is the only operation that declares the aborted, failed and invalid-request faults,
    /// so clients catch these as typed FaultException&lt;T&gt;.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(FatalFault))]
    [FaultContract(typeof(RequestAbortedFault))]
    [FaultContract(typeof(RequestFailedFault))]
    [FaultContract(typeof(ArgumentFault))]
    [FaultContract(typeof(InvalidRequestFault))]
    Response Process(Request request);
  }
}
