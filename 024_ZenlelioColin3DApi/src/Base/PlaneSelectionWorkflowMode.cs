/*
 * Two-valued workflow switch serialized under a fixed data contract name; Never is 0, so
 * default(PlaneSelectionWorkflowMode) is Never.
 */
namespace Zenlelio.Colin3D.Api.Base
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.com/colin3D/Api/2014/07", Name="PlaneSelectionWorkflowMode")]
    public enum PlaneSelectionWorkflowMode : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Never = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Always = 1,
    }
}
