/*
 * Identifies which device takes a measurement, with values 0 to 2; Scanner is 0, so an unset
 * TScanMeasurementDevice reads as Scanner.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.com/colin3D/Api/2014/07", Name="TScanMeasurementDevice")]
    public enum TScanMeasurementDevice : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Scanner = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TouchProbe = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SphericalTargets = 2,
    }
}
