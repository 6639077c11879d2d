/*
 * Measurement modes numbered 0 to 3: surface scanning, single points taken by touch probe or by
 * spherical targets, and scanner markers. ScannerSurface is 0 and thus the default.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.com/colin3D/Api/2014/07", Name="TScanMeasurementMode")]
    public enum TScanMeasurementMode : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ScannerSurface = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TouchProbeSinglePoint = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SphericalTargetsSinglePoint = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ScannerMarkers = 3,
    }
}
