/*
 * Chooses one of three color schemes for surface comparison, serialized by member name; Rainbow is
 * 0 and so the value of an unset field.
 */
namespace Zenlelio.Colin3D.Api.Base
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.com/colin3D/Api/2014/07", Name="SurfaceComparisonColorSchema")]
    public enum SurfaceComparisonColorSchema : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rainbow = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RedBlue = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TrafficLight = 2,
    }
}
