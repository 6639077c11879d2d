/*
 * Single-choice acquisition modes numbered 0 to 5. The enum has no Flags attribute and its members
 * are not bits: Acquisition3D | MarkerMeasurement gives 3, which is ContrastMeasurement.
 */
namespace Zenlelio.Colin3D.Api.Comet
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.com/colin3D/Api/2014/07", Name="CometAcquisitionMode")]
    public enum CometAcquisitionMode : int {
        /// <summary>
        /// None is 0 and thus the default; Standby is a separate member at 5, so None and Standby
        /// are distinct values.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Acquisition3D = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MarkerMeasurement = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContrastMeasurement = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CalibrationMeasurement = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Standby = 5,
    }
}
