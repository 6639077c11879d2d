/*
 * Declares device types for the sensor, its interface and the calibration plate, all derived from
 * Device. The plate adds a calibration date, and the sensor adds its last calibration date, its
 * last plate and a name. The interface device adds nothing.
 */
using System;
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Navigator
{
    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorCalibrationPlateDevice : Device
    {
        /// <summary>
        /// When this is unset or missing it is DateTime.MinValue, which is a valid DateTime and not
        /// a null marker.
        /// </summary>
        [DataMember]
        public DateTime CalibrationDate { get; set; }

        public NavigatorCalibrationPlateDevice() : base()
        {
        }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorInterfaceDevice : Device
    {
        public NavigatorInterfaceDevice() : base()
        {
        }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorSensorDevice : Device
    {
        [DataMember]
        public DateTime LastCalibrationDate { get; set; }

        [DataMember]
        public string LastCalibrationPlate { get; set; }

        [DataMember]
        public string SensorName { get; set; }
    }
}
