/*
 * Response returning an array of base-typed descriptors.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class CometVDI2634CalculationResponse : OperationResponse
    {
        [DataMember]
        public Descriptor[] CometVDI2634Descriptors { get; set; }

    }
}
