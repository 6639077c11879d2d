/*
 * Request with a plate temperature, a recalculation flag and base-typed measurement descriptors.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class CometVerifyCalculationRequest : OperationRequest
    {
        [DataMember]
        public double CalibrationPlateTemperature { get; set; }

        [DataMember]
        public Descriptor[] MeasurementDescriptors { get; set; }

        [DataMember]
        public bool RecalculateMeasurements { get; set; }
    }
}
