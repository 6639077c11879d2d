/*
 * Request with five independent visibility flags: scanner, touch probe, spherical targets, tracker
 * and live laser line models. Unlike most messages here, it derives from Request rather than
 * OperationRequest. Every flag defaults to false, so an unset flag reads as not visible.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanManageCADModelVisibilityRequest :
        Request
    {
        [DataMember]
        public bool IsScannerModelVisible { get; set; }

        [DataMember]
        public bool IsTouchProbeModelVisible { get; set; }

        [DataMember]
        public bool AreSphericalTargetsModelsVisible { get; set; }

        [DataMember]
        public bool IsTrackerModelVisible { get; set; }

        [DataMember]
        public bool IsLiveLaserLineModelVisible { get; set; }
    }
}
