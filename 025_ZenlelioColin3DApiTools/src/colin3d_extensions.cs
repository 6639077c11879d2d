/*
 * Turns the typed WCF faults that IColin3D.Process can throw into a ProcessingResult, so callers
 * branch on a value instead of catching. Aborted requests map to Aborted. Failed, argument and
 * invalid-request faults all map to Failed.
 */
using System.ServiceModel;

namespace Zenlelio.Colin3D.Api.Tools
{
    /// <summary>Outcome of processing a request</summary>
    public enum ProcessingResult
    {
        /// <summary>
        /// Only the starting value inside TryProcess. Every path that returns overwrites it, so
        /// TryProcess never returns Unknown.
        /// </summary>
        Unknown = 0,
        Succeeded = 1,
        Failed = 2,
        Aborted = 3,
    }

    /// <summary>Extensions for colin3d</summary>
    public static class Colin3DExtensions
    {
        /// <summary>Tries to process the given request</summary>
        /// <remarks>
        /// [INVALID_ARGUMENT][REQUEST_FAILED] [INVALID_REQUEST]  - FAILED
        /// [REQUEST_ABORTED]                                     - ABORTED
        /// </remarks>
        public static ProcessingResult TryProcess(this IColin3D colin3D, Request request, out Response response)
        {
            ProcessingResult resultStatus = ProcessingResult.Unknown;
            try
            {
                // Any other exception, including other faults and communication errors, is not
                // caught and leaves TryProcess. For each handled fault, response is set to null.
                response = colin3D.Process(request);
                resultStatus = ProcessingResult.Succeeded;
            }
            catch (FaultException<RequestAbortedFault>)
            {
                response = default(Response);
                resultStatus = ProcessingResult.Aborted;
            }
            catch (FaultException<RequestFailedFault>)
            {
                response = default(Response);
                resultStatus = ProcessingResult.Failed;
            }
            catch (FaultException<ArgumentFault>)
            {
                response = default(Response);
                resultStatus = ProcessingResult.Failed;
            }
            catch (FaultException<InvalidRequestFault>)
            {
                response = default(Response);
                resultStatus = ProcessingResult.Failed;
            }
            
            return resultStatus;
        }
    }
}
