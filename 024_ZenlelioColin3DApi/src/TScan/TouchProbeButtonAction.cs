/*
 * Touch probe button events: ButtonDown at 0, ButtonDownLong at 1 and ButtonUp at 2; ButtonDown is
 * the value of an unset field.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.com/colin3D/Api/2014/07", Name="TouchProbeButtonAction")]
    public enum TouchProbeButtonAction : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ButtonDown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ButtonDownLong = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ButtonUp = 2,
    }
}
