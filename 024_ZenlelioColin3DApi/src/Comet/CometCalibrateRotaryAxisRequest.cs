/*
 * Request carrying three measurement descriptors (initial, first and second) plus a
 * CometRotaryCalibration. Each descriptor is typed as the base Descriptor, so its subclass must be
 * a registered known type.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class CometCalibrateRotaryAxisRequest : OperationRequest
    {
        [DataMember]
        public Descriptor FirstMeasurementDescriptor { get; set; }

        [DataMember]
        public Descriptor InitialMeasurementDescriptor { get; set; }

        [DataMember]
        public CometRotaryCalibration RotaryCalibration { get; set; }

        [DataMember]
        public Descriptor SecondMeasurementDescriptor { get; set; }
    }
}
