/*
 * Request holding one target CometRotaryPosition.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class CometRotaryStartMovementRequest : OperationRequest
    {
        [DataMember]
        public CometRotaryPosition Position { get; set; }
    }
}
