/*
 * Response returning an array of base-typed verify descriptors.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class CometVerifyCalculationResponse : OperationResponse
    {
        [DataMember]
        public Descriptor[] VerifyDescriptors { get; set; }
    }
}
