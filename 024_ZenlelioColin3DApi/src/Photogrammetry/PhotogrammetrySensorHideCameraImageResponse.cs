/*
 * Response to the hide camera image request that adds nothing, so only base response members are
 * serialized.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Photogrammetry
{
    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class PhotogrammetrySensorHideCameraImageResponse : OperationResponse
    {
        public PhotogrammetrySensorHideCameraImageResponse() : base()
        {
        }
    }
}
