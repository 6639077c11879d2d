/*
 * Status values for hardware diagnosis, numbered 0 to 10, with Undefined at -1. They mix
 * availability results such as NoAccess, NotExecuted and NotConnected with the states Off, On, Ok
 * and Error and with three levels, Low, Normal and High, at 8 to 10.
 */
namespace Zenlelio.Colin3D.Api.Comet
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.com/colin3D/Api/2014/07", Name="CometHardwareDiagnosisStatus")]
    public enum CometHardwareDiagnosisStatus : int {
        /// <summary>
        /// Unknown is 0 and so the default; it is a different value from Undefined at -1, and code
        /// that matches one will not match the other.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoAccess = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotExecuted = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Off = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        On = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ok = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotConnected = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Low = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Normal = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        High = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Undefined = -1,
    }
}
