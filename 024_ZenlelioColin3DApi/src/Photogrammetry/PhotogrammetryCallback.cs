/*
 * Declares the four messages that start and stop photogrammetry acquisition callbacks. Each is a
 * thin subclass of the matching start or stop callback request or response. None adds members, so
 * only base members are serialized. Each subclass still gets its own contract name, taken from its
 * class name.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Photogrammetry
{
    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class StartPhotogrammetryAcquisitionCallbackRequest : StartCallbackRequest
    {
        /// <summary>
        /// The data contract serializer skips this constructor when it builds an instance from a
        /// message.
        /// </summary>
        public StartPhotogrammetryAcquisitionCallbackRequest() : base()
        {
        }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class StartPhotogrammetryAcquisitionCallbackResponse : StartCallbackResponse
    {
        public StartPhotogrammetryAcquisitionCallbackResponse() : base()
        {
        }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class StopPhotogrammetryAcquisitionCallbackRequest : StopCallbackRequest
    {
        public StopPhotogrammetryAcquisitionCallbackRequest() : base()
        {
        }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class StopPhotogrammetryAcquisitionCallbackResponse : StopCallbackResponse
    {
        public StopPhotogrammetryAcquisitionCallbackResponse() : base()
        {
        }
    }
}
