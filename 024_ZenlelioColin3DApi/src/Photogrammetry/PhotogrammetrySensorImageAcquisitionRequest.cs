/*
 * Request for photogrammetry image capture. It carries an exposure count, three exposure times, an
 * analysis image opacity, and switches for automatic exposure, focus mode and marker detection.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Photogrammetry
{
    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class PhotogrammetrySensorImageAcquisitionRequest : OperationRequest
    {
        /// <summary>
        /// Nothing here ties this count to the three exposure time fields, and it is 0 when unset.
        /// </summary>
        [DataMember]
        public int NumberOfExposures { get; set; }

        [DataMember]
        public double ExposureTime1 { get; set; }

        [DataMember]
        public double ExposureTime2 { get; set; }

        [DataMember]
        public double ExposureTime3 { get; set; }

        /// <summary>
        /// This is a double with no range enforced in this class.
        /// </summary>
        [DataMember]
        public double AnalysisImageOpacity { get; set; }

        [DataMember]
        public bool EnableAutomaticExposure { get; set; }

        [DataMember]
        public bool EnableFocusMode { get; set; }

        [DataMember]
        public bool DetectMarkers { get; set; }
    }
}
