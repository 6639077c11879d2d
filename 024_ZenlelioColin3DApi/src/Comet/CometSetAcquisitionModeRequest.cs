/*
 * Request carrying a single CometAcquisitionMode value.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class CometSetAcquisitionModeRequest : OperationRequest
    {
        [DataMember]
        public CometAcquisitionMode AcquisitionMode { get; set; }
    }
}
