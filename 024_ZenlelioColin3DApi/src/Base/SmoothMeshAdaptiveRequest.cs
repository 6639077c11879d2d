/*
 * Request contract holding the result mesh Descriptor array plus three numeric settings: max
 * error, isotropy factor and protection factor.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class SmoothMeshAdaptiveRequest : OperationRequest
    {
        #region Public Properties

        /// <summary>
        ///     Result mesh.
        /// </summary>
        [DataMember]
        public Descriptor[] ResultMeshDescriptors { get; set; }

        /// <summary>
        /// Plain doubles with no range checks here; unset values serialize as 0.
        /// </summary>
        [DataMember]
        public double MaxError { get; set; }

        [DataMember]
        public double IsotropyFactor { get; set; }

        [DataMember]
        public double ProtectionFactor { get; set; }

        #endregion Public Properties
    }
}
