/*
 * Response reporting a TScanTrackingSystemModelType. An instance that is never assigned holds that
 * enum's default value.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanGetTrackingSystemModelTypeResponse :
        OperationResponse
    {
        [DataMember]
        public TScanTrackingSystemModelType TrackingSystemModelType { get; set; }
    }
}
