/*
 * Automatic exposure state with three values; Off is 0, so an unset field reads as Off, while
 * Successful and Averaged are 1 and 2.
 */
namespace Zenlelio.Colin3D.Api.Comet
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.com/colin3D/Api/2014/07", Name="CometAutomaticExposureState")]
    public enum CometAutomaticExposureState : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Off = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successful = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Averaged = 2,
    }
}
