/*
 * Request carrying one measurement descriptor and a UseActiveDevices flag, which defaults to false
 * when the flag is omitted.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class CometCalculate3DDataRequest : OperationRequest
    {
        [DataMember]
        public Descriptor MeasurementDescriptor { get; set; }

        [DataMember]
        public bool UseActiveDevices { get; set; }
    }
}
