/*
 * Holds the outcome of an infield calibration as a data contract: dates, plate details,
 * temperatures, measurement volume, sensor properties, a success flag and error text. It has no
 * logic. Every property is a [DataMember], so the serializer writes each one under its own
 * property name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Navigator
{
    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorInfieldCalibrationResults
    {
        /// <summary>
        /// DateTime is a value type, so a missing element reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        [DataMember]
        public DateTime CalibrationDate { get; set; }

        [DataMember]
        public string CalibrationPlate { get; set; }

        [DataMember]
        public DateTime CalibrationPlateCalibrationDate { get; set; }

        [DataMember]
        public double CalibrationPlateTemperature { get; set; }

        [DataMember]
        public double CalibrationPlateThermalExpansionCoefficient { get; set; }

        [DataMember]
        public string CalibrationTemplateName { get; set; }

        [DataMember]
        public double EnvironmentTemperatureRangeMaximum { get; set; }

        [DataMember]
        public double EnvironmentTemperatureRangeMinimum { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// The dictionary serializes as a list of key/value pairs. Keys can't repeat or be null,
        /// and a null dictionary stays null.
        /// </summary>
        [DataMember]
        public Dictionary<string, Vector3> MeasurementVolume { get; set; }

        [DataMember]
        public NavigatorSensorProperties SensorProperties { get; set; }

        /// <summary>
        /// This is not IsRequired, so a message that omits it deserializes as false.
        /// </summary>
        [DataMember]
        public bool WasSuccessful { get; set; }
    }
}
