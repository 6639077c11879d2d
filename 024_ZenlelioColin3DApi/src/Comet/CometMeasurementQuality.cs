/*
 * Four measurement quality settings, ordered by number from MaxQuality at 0 through HighQuality
 * and HighDataAmount to MaxDataAmount at 3; MaxQuality is the value of an unset field.
 */
namespace Zenlelio.Colin3D.Api.Comet
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.com/colin3D/Api/2014/07", Name="CometMeasurementQuality")]
    public enum CometMeasurementQuality : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MaxQuality = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HighQuality = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HighDataAmount = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MaxDataAmount = 3,
    }
}
