/*
 * Declares three photogrammetry sensor contracts, serialized by DataContractSerializer under the
 * shared contract namespace. Only the image-acquisition response adds a member, a Base.Descriptor,
 * which needs known-type registration for subclasses. The show-camera-image request and response
 * carry only inherited members.
 */
namespace Zenlelio.Colin3D.Api.Photogrammetry
{
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class PhotogrammetrySensorImageAcquisitionResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Zenlelio.Colin3D.Api.Base.Descriptor ImageDescriptor
        {
            get;
            set;
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class PhotogrammetrySensorShowCameraImageRequest : Zenlelio.Colin3D.Api.Base.OperationRequest
    {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.example/colin3D/Api/2014/07")]
    public class PhotogrammetrySensorShowCameraImageResponse : Zenlelio.Colin3D.Api.Base.OperationResponse
    {
    }
}
