/*
 * Lists project lifecycle states from Created through Closed, with consecutive values 0 to 4.
 */
namespace Zenlelio.Colin3D.Api.Base
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.com/colin3D/Api/2014/07", Name="ProjectState")]
    public enum ProjectState : int {
        /// <summary>
        /// Created is 0, so default(ProjectState) reads as Created; the data contract writes
        /// members by name, so renaming one changes the serialized data.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Created = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Loaded = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modified = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Saved = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Closed = 4,
    }
}
