/*
 * Request without members; only OperationRequest's data is sent.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class CometGetCalibrationPositionsRequest : OperationRequest
    {
    }
}
