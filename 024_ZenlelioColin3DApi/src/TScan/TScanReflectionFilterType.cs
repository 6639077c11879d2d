/*
 * Reflection filter strengths, numbered Standard at 0, then Weak, Medium and Strong at 1 to 3;
 * Standard is therefore the default and does not lie between Weak and Strong by value.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.com/colin3D/Api/2014/07", Name="TScanReflectionFilterType")]
    public enum TScanReflectionFilterType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Standard = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Weak = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Medium = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Strong = 3,
    }
}
