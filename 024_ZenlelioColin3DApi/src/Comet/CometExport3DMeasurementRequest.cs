/*
 * Request naming a target file path and the measurement descriptor to write; neither member is
 * validated here.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class CometExport3DMeasurementRequest : OperationRequest
    {
        [DataMember]
        public string FilePath { get; set; }

        [DataMember]
        public Descriptor MeasurementDescriptor { get; set; }
    }
}
