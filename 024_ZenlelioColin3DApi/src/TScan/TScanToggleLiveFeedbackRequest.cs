/*
 * Request with two independent switches, one for visual and one for sound live feedback. It
 * derives directly from Request, not from OperationRequest.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanToggleLiveFeedbackRequest :
        Request
    {
        [DataMember]
        public bool IsLiveVisualFeedbackActive { get; set; }

        [DataMember]
        public bool IsLiveSoundFeedbackActive { get; set; }
    }
}
