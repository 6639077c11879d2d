/*
 * Request carrying the current and initial measurement descriptors with a CometRotaryCalibration;
 * both descriptors are base-typed.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class CometPreAlignRotaryMeasurementRequest : OperationRequest
    {
        [DataMember]
        public Descriptor CurrentMeasurementDescriptor { get; set; }

        [DataMember]
        public Descriptor InitialMeasurementDescriptor { get; set; }

        [DataMember]
        public CometRotaryCalibration RotaryCalibration { get; set; }
    }
}
