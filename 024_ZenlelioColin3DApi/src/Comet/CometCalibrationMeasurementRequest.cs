/*
 * Parameter set for one Comet calibration measurement. It holds a plate position, a quality-check
 * timeout, an automatic-exposure flag, two separate exposure-time doubles, a repetition limit and
 * a template descriptor.
 */
using System;
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class CometCalibrationMeasurementRequest : OperationRequest
    {
        [DataMember]
        public TimeSpan AcquisitionQualityCheckTimeout { get; set; }

        [DataMember]
        public CometCalibrationPlatePosition CalibrationPlatePosition { get; set; }

        [DataMember]
        public bool EnableAutomaticExposure { get; set; }

        /// <summary>
        /// There are two distinct exposure values, this general one and
        /// ExposureTimeCalibrationMeasurement, and both are always serialized.
        /// </summary>
        [DataMember]
        public double ExposureTime { get; set; }

        [DataMember]
        public double ExposureTimeCalibrationMeasurement { get; set; }

        [DataMember]
        public int MaxMeasurementRepetitions { get; set; }

        [DataMember]
        public Descriptor TemplateMeasurementDescriptor { get; set; }
    }
}
