/*
 * Declares the two infield calibration requests. The measurement request has no members of its
 * own. The calculation request carries a measurement descriptor, a plate temperature and a restore
 * switch.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Navigator
{
    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorInfieldCalibrationCalculationRequest : OperationRequest
    {
        /// <summary>
        /// This is a plain double with no unit or range check, and it is sent as 0 when unset.
        /// </summary>
        [DataMember]
        public double CalibrationPlateTemperature { get; set; }

        [DataMember]
        public Descriptor MeasurementDescriptor { get; set; }

        [DataMember]
        public bool RestoreInitialCalibration { get; set; }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorInfieldCalibrationMeasurementRequest : OperationRequest
    {
        public NavigatorInfieldCalibrationMeasurementRequest() : base()
        {
        }
    }
}
