/*
 * Flags enum of plane sets that can be combined bitwise, so WorldPlanes | LocalPlanes gives 3.
 */
namespace Zenlelio.Colin3D.Api.Base
{
    using System;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// No member is 0, so the default value names neither set.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.com/colin3D/Api/2014/07", Name="PlaneSelectionMode")]
    [System.FlagsAttribute()]
    public enum PlaneSelectionMode : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WorldPlanes = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LocalPlanes = 2,
    }
}
