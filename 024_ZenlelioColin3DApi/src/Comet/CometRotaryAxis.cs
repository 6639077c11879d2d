using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    /// <summary>
    /// Axis given by its origin point and its direction vector.
    /// </summary>
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class CometRotaryAxis
    {
        [DataMember]
        public Vector3 Direction { get; set; }

        /// <summary>
        /// Indicates if axis was properly calibrated and can be used for the measurements alignment.
        /// </summary>
        [DataMember]
        public bool IsValid { get; set; }

        [DataMember]
        public Vector3 Origin { get; set; }
    }
}
