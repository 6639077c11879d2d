/*
 * Request holding an ordered array of positions and a flag about the axis calibration warning.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class CometRotarySequenceRequest : OperationRequest
    {
        /// <summary>
        /// DataContractSerializer keeps the array order, so positions arrive in the order given.
        /// </summary>
        [DataMember]
        public CometRotaryPosition[] Positions { get; set; }

        [DataMember]
        public bool ShowAxisCalibrationWarning { get; set; }
    }
}
