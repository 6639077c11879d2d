/*
 * Response carrying a single IsActive flag on top of OperationResponse; the flag reads false when
 * unset.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanGetDynamicReferenceStatusResponse :
        OperationResponse
    {
        [DataMember]
        public bool IsActive { get; set; }
    }
}
