/*
 * These DataDescriptor subtypes tag measurement data by kind. The scanner descriptor adds a
 * measurement type and a date, and the tracker infield calibration descriptor adds a verify flag.
 * The rest are distinguished by type alone. Two are marked Obsolete but still serialize.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System;
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanScannerMeasurementDescriptor : DataDescriptor
    {
        [DataMember]
        public TScanScannerMeasurementType MeasurementType 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// This is DateTime.MinValue when unset.
        /// </summary>
        [DataMember]
        public DateTime MeasurementDate
        {
            get; 
            set;
        }
    }

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanSphericalTargetsMeasurementDescriptor : DataDescriptor
    {

    }

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanTouchProbeCalibrationDescriptor : DataDescriptor
    {

    }

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanTouchProbeMeasurementDescriptor : DataDescriptor
    {

    }

    /// <summary>
    /// Obsolete only produces compile-time warnings; the DataContract remains, so data typed this
    /// way still serializes and deserializes.
    /// </summary>
    [Obsolete("The TScan3DMeasurementDescriptor is obsolete. Use TScanScannerMeasurementDescriptor instead.")]
    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScan3DMeasurementDescriptor : DataDescriptor
    {

    }

    /// <summary>
    /// Like the type above, this is flagged Obsolete but is still a valid contract on the wire.
    /// </summary>
    [Obsolete("The TScanRawDataMeasurementDescriptor is obsolete.")]
    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanRawDataMeasurementDescriptor : DataDescriptor
    {

    }

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanTrackerInfieldCalibrationDescriptor : DataDescriptor
    {
        /// <summary>
        /// Specifies whether the infield calibration data captured is for the purpose of verification.
        /// </summary>
        [DataMember]
        public bool IsVerifyData 
        { 
            get;
            set; 
        }
    }
}
