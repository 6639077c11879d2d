/*
 * Callback payload type for photogrammetry acquisition that adds no members to the base callback
 * data.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Photogrammetry
{
    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class PhotogrammetryAcquisitionCallbackData : CallbackData
    {
        public PhotogrammetryAcquisitionCallbackData() : base()
        {
        }
    }
}
