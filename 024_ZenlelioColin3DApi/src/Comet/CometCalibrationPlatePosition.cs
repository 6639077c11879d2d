/*
 * Enumerates calibration plate positions as numbered groups plus Undefined at -1. Each group has a
 * base member ending in No, and its numbered members sit at the base plus their number. The bases
 * are 0 for P, 30 for P17, 100 for V, 200 for S and 300 for T, and the values between groups have
 * no member. Members are serialized by name, so these numbers show up in integer conversions, not
 * in the serialized text.
 */
namespace Zenlelio.Colin3D.Api.Comet
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.com/colin3D/Api/2014/07", Name="CometCalibrationPlatePosition")]
    public enum CometCalibrationPlatePosition : int {
        /// <summary>
        /// PLATEPOSITION_PNo is 0 and therefore the default of an unset value, not Undefined; the P
        /// group runs from 0 to 9, with P1 to P9 at 1 to 9.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_PNo = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P1 = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P2 = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P3 = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P4 = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P5 = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P6 = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P7 = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P8 = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P9 = 9,
        
        /// <summary>
        /// The P17 group starts at 30 and holds 17 numbered members, from P17_1 at 31 through
        /// P17_17 at 47; for example, P17_5 is 30 + 5 = 35, and 10 to 29 and 48 to 99 have no
        /// member.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P17_No = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P17_1 = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P17_2 = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P17_3 = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P17_4 = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P17_5 = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P17_6 = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P17_7 = 37,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P17_8 = 38,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P17_9 = 39,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P17_10 = 40,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P17_11 = 41,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P17_12 = 42,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P17_13 = 43,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P17_14 = 44,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P17_15 = 45,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P17_16 = 46,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_P17_17 = 47,
        
        /// <summary>
        /// The V group has its base at 100 and only two numbered members, V1 at 101 and V2 at 102.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_VNo = 100,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_V1 = 101,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_V2 = 102,
        
        /// <summary>
        /// The S group has its base at 200 and eight numbered members, so S3 is 200 + 3 = 203, and
        /// 209 to 299 have no member.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_SNo = 200,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_S1 = 201,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_S2 = 202,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_S3 = 203,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_S4 = 204,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_S5 = 205,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_S6 = 206,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_S7 = 207,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_S8 = 208,
        
        /// <summary>
        /// The T group has its base at 300 and eight numbered members, ending at T8 = 308. Integer
        /// division by 100 gives 1, 2 and 3 for the V, S and T groups, while P and P17 both fall
        /// below 100 and give 0.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_TNo = 300,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_T1 = 301,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_T2 = 302,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_T3 = 303,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_T4 = 304,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_T5 = 305,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_T6 = 306,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_T7 = 307,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLATEPOSITION_T8 = 308,
        
        /// <summary>
        /// Undefined is -1, outside every group, and is declared last; because the enum has no
        /// Flags attribute, an integer that lies in a gap, such as 10, casts to a value with no
        /// member name.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Undefined = -1,
    }
}
