using System;
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    /// <summary>
    /// Descriptor for the result of a 3D measurement taken with a Comet device.
    /// </summary>
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class Comet3DMeasurementDescriptor : DataDescriptor
    {
        /// <summary>
        /// Number from 0 (unacceptable acquisition quality) to 1 (excellent acquisition quality).
        /// </summary>
        [DataMember]
        public double AcquisitionQuality { get; set; }

        /// <summary>
        /// Check time of the start-measurement with comet.
        /// </summary>
        [DataMember]
        public TimeSpan AcquisitionQualityCheckElapsedTime { get; set; }

        /// <summary>
        /// Time elapsed for the 3D acquisition.
        /// </summary>
        [DataMember]
        public TimeSpan AcquisitionElapsedTime { get; set; }

        /// <summary>
        /// Measurment repetitions.
        /// </summary>
        [DataMember]
        public int MeasurementRepetitions { get; set; }

        /// <summary>
        /// Flag indicating if adaptive projection was enabled.
        /// </summary>
        [DataMember]
        public bool AdaptiveProjectionEnabled { get; set; }

        /// <summary>
        /// State of the automatic exposure control during measurement.
        /// </summary>
        [DataMember]
        public CometAutomaticExposureState AutomaticExposureState { get; set; }

        /// <summary>
        /// Contains calibration results.
        /// </summary>
        [DataMember]
        public CometCalibrationResults CalibrationResults { get; set; }

        /// <summary>
        /// Values of the exposure times for contrast measurement which should be used for measurement.
        /// </summary>
        [DataMember]
        public double[] ContrastMeasurementExposureTimes { get; set; }

        /// <summary>
        /// Values of the exposure times which should be used for measurement.
        /// </summary>
        [DataMember]
        public double[] ExposureTimes { get; set; }

        /// <summary>
        /// Flag indicating if 3D-Points in descriptor are present. 
        /// </summary>
        [DataMember]
        public bool Has3DData { get; set; }

        /// <summary>
        /// Values of the exposure times for marker measurement which should be used for measurement.
        /// </summary>
        [DataMember]
        public double[] MarkerMeasurementExposureTimes { get; set; }

        /// <summary>
        /// Date and time of the measurement
        /// </summary>
        [DataMember]
        public DateTime MeasurementDate { get; set; }

        /// <summary>
        /// Defines the number of markers.
        /// </summary>
        [DataMember]
        public int NumberOfMarkers { get; set; }

        /// <summary>
        /// Contains a list of markers.
        /// </summary>
        [DataMember]
        public Marker[] Markers { get; set; }

        /// <summary>
        /// Defines the number of 3D vertices.
        /// </summary>
        [DataMember]
        public int NumberOfVertices { get; set; }

        /// <summary>
        /// Quality of the measurement.
        /// </summary>
        [DataMember]
        public CometMeasurementQuality Quality { get; set; }

        /// <summary>
        /// Resolution of the measurement
        /// </summary>
        [DataMember]
        public CometCameraResolution Resolution { get; set; }

        /// <summary>
        /// Current position of the turntable axis.
        /// </summary>
        [DataMember]
        public CometRotaryPosition RotaryPosition { get; set; }

        /// <summary>
        /// Flag indicating if simulation was enabled during measurement. 
        /// </summary>
        [DataMember]
        public bool SimulationEnabled { get; set; }

        /// <summary>
        /// Contains temperature infos.
        /// </summary>
        [DataMember]
        public CometTemperatureInfo TemperatureInfo { get; set; }
    }
}
