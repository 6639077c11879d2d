/*
 * Names whole-selection operations numbered 0 to 4. The enum has no Flags attribute and its values
 * are not bits: DeselectAll | Dilate gives 3, which is Erode.
 */
namespace Zenlelio.Colin3D.Api.Base
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.com/colin3D/Api/2014/07", Name="SelectionModifier")]
    public enum SelectionModifier : int {
        /// <summary>
        /// SelectAll is 0, so default(SelectionModifier) is SelectAll.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SelectAll = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeselectAll = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dilate = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Erode = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Invert = 4,
    }
}
