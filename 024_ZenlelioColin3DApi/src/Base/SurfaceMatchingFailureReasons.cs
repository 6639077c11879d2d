/*
 * Flags enum of reasons why surface matching failed, with one bit per reason, so one value can
 * carry several. The bits form four pairs, each with an Unsure and a Failed member: structure
 * reliability 1 and 2, overlap 4 and 8, convergence 16 and 32, gaps 64 and 128.
 */
namespace Zenlelio.Colin3D.Api.Base
{
    using System;
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.com/colin3D/Api/2014/07", Name="SurfaceMatchingFailureReasons")]
    [System.FlagsAttribute()]
    public enum SurfaceMatchingFailureReasons : int {
        /// <summary>
        /// None is 0; for example, OverlapUnsure | GapsFailed gives 4 + 128 = 132.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StructureReliabilityUnsure = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StructureReliabilityFailed = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OverlapUnsure = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OverlapFailed = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConvergenceUnsure = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConvergenceFailed = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GapsUnsure = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GapsFailed = 128,
    }
}
