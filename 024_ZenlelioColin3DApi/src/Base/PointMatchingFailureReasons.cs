/*
 * Flags enum of reasons why point matching failed; each reason is a distinct bit, so one value can
 * report several reasons together.
 */
namespace Zenlelio.Colin3D.Api.Base
{
    using System;
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.com/colin3D/Api/2014/07", Name="PointMatchingFailureReasons")]
    [System.FlagsAttribute()]
    public enum PointMatchingFailureReasons : int {
        /// <summary>
        /// None is 0, the empty set; test a reason with (value &amp; reason) != 0 rather than
        /// equality, since a combined value such as 1 | 8 = 9 matches no single member.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ColinearSourcePoints = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ColinearDestinationPoints = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ColinearCorrespondingPoints = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InsufficientCorrespondingPointsFound = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CorrespondingPointsMedianDistanceUnsure = 16,
    }
}
