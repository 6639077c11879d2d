/*
 * Distinguishes measuring projects from service projects; MeasuringProject is 0 and therefore the
 * value of any unset ProjectType.
 */
namespace Zenlelio.Colin3D.Api.Base
{
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://Zenlelio.com/colin3D/Api/2014/07", Name="ProjectType")]
    public enum ProjectType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MeasuringProject = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceProject = 1,
    }
}
