using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// Request to find targets using adapters and target features.
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class FindTargetsRequest : OperationRequest
    {
        #region Public Properties

        /// <summary>
        /// Adapters the search takes into account.
        /// </summary>
        [DataMember]
        public Descriptor[] AdapterDescriptors { get; set; }

        /// <summary>
        ///     Each point group must contain some (at least three) target features but not only points,
        ///     because they can also contain other measurement elements like circles or planes.
        /// </summary>
        [DataMember]
        public Descriptor[] TargetFeatureDescriptors { get; set; }

        /// <summary>
        /// Tolerance allowed when matching target features.
        /// </summary>
        [DataMember]
        public double TargetFeatureTolerance { get; set; }

        #endregion Public Properties
    }
}
