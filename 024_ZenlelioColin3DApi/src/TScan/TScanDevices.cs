/*
 * These are Device subtypes for the tracking hardware; most add no members and identify the device
 * by type alone. The calibration sphere also carries a date, a diameter and a serial number. The
 * file also holds a parameter contract for a dynamic infield calibration run.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System;
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanReferenceBarDevice : Device
    {
    }

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanCalibrationSphereDevice : Device
    {
        /// <summary>
        /// This is DateTime.MinValue when never set.
        /// </summary>
        [DataMember]
        public DateTime CalibrationDate
        {
            get;
            set;
        }

        /// <summary>
        /// This is zero if unset; the contract fixes no unit.
        /// </summary>
        [DataMember]
        public double Diameter 
        { 
            get; 
            set; 
        }

        [DataMember]
        public string SerialNumber 
        { 
            get; 
            set; 
        }
    }

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanSphericalTargetsDevice : Device
    {

    }

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanTouchProbeDevice : Device
    {

    }

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanTrackerDevice : Device
    {

    }

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanScannerDevice : Device
    {

    }

    /// <summary>
    /// This is not a Device but a plain parameter contract.
    /// </summary>
    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanDynamicInfieldCalibrationMeasurementParameters
    {
        /// <summary>
        /// A plain int with no unit stated here; it is zero when unset.
        /// </summary>
        [DataMember]
        public int MeasurementTime 
        { 
            get; 
            set; 
        }
    }
}
