/*
 * Tracking system models numbered 0 to 3, with Unknown last at 4. Because TTrackCS is 0, an unset
 * value reads as TTrackCS rather than Unknown, so a missing model cannot be told apart from
 * TTrackCS by value alone.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.com/colin3D/Api/2014/07", Name="TScanTrackingSystemModelType")]
    public enum TScanTrackingSystemModelType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TTrackCS = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TTrackCSPlus = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TTrack20 = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TTrackLV = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 4,
    }
}
