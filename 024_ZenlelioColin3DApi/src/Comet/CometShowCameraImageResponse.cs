/*
 * Response with no members beyond OperationResponse.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class CometShowCameraImageResponse : OperationResponse
    {
    }
}
