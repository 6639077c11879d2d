/*
 * Selects between default and wizard presentation; Default is 0, so an unset field of this type
 * means Default.
 */
namespace Zenlelio.Colin3D.Api.Base
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.com/colin3D/Api/2014/07", Name="PresentationMode")]
    public enum PresentationMode : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Default = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Wizard = 1,
    }
}
