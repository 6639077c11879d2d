/*
 * Request with no members beyond OperationRequest.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class CometShowCameraImageRequest : OperationRequest
    {
    }
}
