/*
 * Declares the responses for the infield calibration measurement and calculation. The measurement
 * returns a measurement descriptor and the calculation returns a calibration descriptor, both
 * typed as the base Descriptor.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Navigator
{
    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorInfieldCalibrationCalculationResponse : OperationResponse
    {
        /// <summary>
        /// The element name follows the property name, so on the wire it differs from the
        /// measurement response's MeasurementDescriptor element.
        /// </summary>
        [DataMember]
        public Descriptor CalibrationDescriptor { get; set; }

        public NavigatorInfieldCalibrationCalculationResponse() : base()
        {
        }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorInfieldCalibrationMeasurementResponse : OperationResponse
    {
        [DataMember]
        public Descriptor MeasurementDescriptor { get; set; }

        public NavigatorInfieldCalibrationMeasurementResponse() : base()
        {
        }
    }
}
