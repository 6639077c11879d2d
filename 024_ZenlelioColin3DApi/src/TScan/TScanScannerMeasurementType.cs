/*
 * Types of scanner measurement numbered 0 to 4, with Unknown at 0, so an unset value reads as
 * Unknown; Surface and Markers are 1 and 2, and the two calibration types are 3 and 4.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.com/colin3D/Api/2014/07", Name="TScanScannerMeasurementType")]
    public enum TScanScannerMeasurementType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Surface = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Markers = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AlignmentCalibration = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InFieldCalibration = 4,
    }
}
