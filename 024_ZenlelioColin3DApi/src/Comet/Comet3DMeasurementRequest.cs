/*
 * Parameter set for a single Comet 3D measurement, sent as a serialized OperationRequest. Most
 * options come as an enable flag paired with a value, and descriptors are passed in as the base
 * Descriptor type.
 */
using System;
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class Comet3DMeasurementRequest : OperationRequest
    {
        /// <summary>
        /// DataContractSerializer writes TimeSpan as an XML duration, so sub-tick precision is
        /// lost.
        /// </summary>
        [DataMember]
        public TimeSpan AcquisitionQualityCheckTimeout { get; set; }

        /// <summary>
        /// This value is paired with EnableCustomContrastMeasurementExposureTime; both members are
        /// serialized whatever the flag's state.
        /// </summary>
        [DataMember]
        public double CustomContrastMeasurementExposureTime { get; set; }

        /// <summary>
        /// This value is paired with EnableCustomMarkerMeasurementExposureTime in the same way as
        /// the contrast value.
        /// </summary>
        [DataMember]
        public double CustomMarkerMeasurementExposureTime { get; set; }

        [DataMember]
        public bool Disable3DDataCalculation { get; set; }

        [DataMember]
        public bool EnableAdaptiveProjection { get; set; }

        [DataMember]
        public bool EnableAutomaticExposure { get; set; }

        [DataMember]
        public bool EnableContrastMeasurement { get; set; }

        [DataMember]
        public bool EnableCustomContrastMeasurementExposureTime { get; set; }

        [DataMember]
        public bool EnableCustomMarkerMeasurementExposureTime { get; set; }

        [DataMember]
        public bool EnableFocusMode { get; set; }

        [DataMember]
        public bool EnableMarkerMeasurement { get; set; }

        [DataMember]
        public bool EnablePositioningSystemControl { get; set; }

        [DataMember]
        public bool EnableSimulation { get; set; }

        /// <summary>
        /// The three fixed exposure slots are separate doubles rather than an array, so this
        /// contract carries at most three explicit exposure times.
        /// </summary>
        [DataMember]
        public double ExposureTime1 { get; set; }

        [DataMember]
        public double ExposureTime2 { get; set; }

        [DataMember]
        public double ExposureTime3 { get; set; }

        [DataMember]
        public int MaxMeasurementRepetitions { get; set; }

        /// <summary>
        /// The elements are typed as the base Descriptor, so each runtime subclass must be a
        /// registered known type to deserialize.
        /// </summary>
        [DataMember]
        public Descriptor[] NominalDataDescriptors { get; set; }

        /// <summary>
        /// This is a plain int beside the three exposure slots; this class does not check it
        /// against them.
        /// </summary>
        [DataMember]
        public int NumberOfExposures { get; set; }

        [DataMember]
        public CometMeasurementQuality Quality { get; set; }

        [DataMember]
        public CometCameraResolution Resolution { get; set; }

        /// <summary>
        /// A single descriptor, subject to the same known-type rule as NominalDataDescriptors.
        /// </summary>
        [DataMember]
        public Descriptor TemplateMeasurementDescriptor { get; set; }

        /// <summary>
        /// optional calibration plate position as additional trafo
        /// </summary>
        [DataMember]
        public Matrix4 Transformation { get; set; }
    }
}
