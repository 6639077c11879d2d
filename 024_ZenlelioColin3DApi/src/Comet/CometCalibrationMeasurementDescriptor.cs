using System;
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    /// <summary>
    /// Describes a calibration measurement.
    /// </summary>
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class CometCalibrationMeasurementDescriptor : DataDescriptor
    {
        /// <summary>
        /// Number from 0 (unacceptable acquisition quality) to 1 (excellent acquisition quality).
        /// </summary>
        [DataMember]
        public double AcquisitionQuality { get; set; }

        /// <summary>
        /// Check time of the start-calibration.
        /// </summary>
        [DataMember]
        public TimeSpan AcquisitionQualityCheckElapsedTime { get; set; }

        /// <summary>
        /// Time elapsed for the acquisition.
        /// </summary>
        [DataMember]
        public TimeSpan AcquisitionElapsedTime { get; set; }

        /// <summary>
        /// Measurment repetitions.
        /// </summary>
        [DataMember]
        public int MeasurementRepetitions { get; set; }

        /// <summary>
        /// Value indicating if automtic exposure time control was used for the measurement.
        /// </summary>
        [DataMember]
        public CometAutomaticExposureState AutomaticExposureState { get; set; }

        /// <summary>
        /// Value indicating which exposure time was used for the calibration measurement.
        /// </summary>
        [DataMember]
        public double CalibrationMeasurementExposureTime { get; set; }

        /// <summary>
        /// Value indicating which calibration plate position was used for the measurement.
        /// </summary>
        [DataMember]
        public CometCalibrationPlatePosition CalibrationPlatePosition { get; set; }

        /// <summary>
        /// Value indicating which exposure time was used for the measurement.
        /// </summary>
        [DataMember]
        public double ExposureTime { get; set; }

        /// <summary>
        /// The date when the measurement was done.
        /// </summary>
        [DataMember]
        public DateTime MeasurementDate { get; set; }

        /// <summary>
        /// Previous calibration results.
        /// </summary>
        [DataMember]
        public CometCalibrationResults PreviousCalibrationResults { get; set; }

        /// <summary>
        /// Temperature info.
        /// </summary>
        [DataMember]
        public CometTemperatureInfo TemperatureInfo { get; set; }
    }
}
