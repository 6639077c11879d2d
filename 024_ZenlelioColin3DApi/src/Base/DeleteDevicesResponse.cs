using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    ///     Returns nothing.
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class DeleteDevicesResponse : OperationResponse
    {
    }
}
