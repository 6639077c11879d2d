/*
 * Two camera resolutions; High is 0 and Low is 1, so an unset CometCameraResolution reads as High.
 */
namespace Zenlelio.Colin3D.Api.Comet
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.com/colin3D/Api/2014/07", Name="CometCameraResolution")]
    public enum CometCameraResolution : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        High = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Low = 1,
    }
}
