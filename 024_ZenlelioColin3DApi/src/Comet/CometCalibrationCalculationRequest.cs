/*
 * Request with a plate temperature, two flags and an array of measurement descriptors. The array
 * can be null or empty in the payload, since nothing here checks its length.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class CometCalibrationCalculationRequest : OperationRequest
    {
        [DataMember]
        public double CalibrationPlateTemperature { get; set; }

        [DataMember]
        public bool FirstCalibration { get; set; }

        [DataMember]
        public Descriptor[] MeasurementDescriptors { get; set; }

        [DataMember]
        public bool RecalculateMeasurements { get; set; }
    }
}
