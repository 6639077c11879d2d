/*
 * Response returning an array of TScanServiceFunction values. The property has no initializer, so
 * it stays null unless assigned.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanGetServiceFunctionsResponse :
        OperationResponse
    {
        [DataMember]
        public TScanServiceFunction[] TScanServiceFunctions { get; set; }
    }
}
