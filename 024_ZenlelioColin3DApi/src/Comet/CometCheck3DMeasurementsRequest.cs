/*
 * Request wrapping an array of base-typed measurement descriptors and nothing else.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class CometCheck3DMeasurementsRequest : OperationRequest
    {
        [DataMember]
        public Descriptor[] MeasurementDescriptors { get; set; }
    }
}
