/*
 * Window states numbered 0 to 2 and serialized by name; Normal is 0, so an unset WindowState reads
 * as Normal rather than Minimized or Maximized.
 */
namespace Zenlelio.Colin3D.Api.Base
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.com/colin3D/Api/2014/07", Name="WindowState")]
    public enum WindowState : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Normal = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Minimized = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Maximized = 2,
    }
}
