/*
 * Chooses between scanner alignment and dynamic in-field calibration for a calibration
 * measurement; ScannerAlignment is 0 and thus the default.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.com/colin3D/Api/2014/07", Name="TScanCalibrationMeasurementMode")]
    public enum TScanCalibrationMeasurementMode : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ScannerAlignment = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DynamicInfieldCalibration = 1,
    }
}
