/*
 * Names the measure and cancel buttons of a touch probe; MeasureButton is 0, so an unset
 * TouchProbeButtonType reads as MeasureButton.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.com/colin3D/Api/2014/07", Name="TouchProbeButtonType")]
    public enum TouchProbeButtonType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MeasureButton = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CancelButton = 1,
    }
}
