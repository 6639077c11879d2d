using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// Request to check whether features can be used for alignment.
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CheckAlignmentFeaturesRequest : OperationRequest
    {
        #region Public Properties

        /// <summary>
        ///     Theses are the features that will probably be added to the project.
        /// </summary>
        [DataMember]
        public Descriptor[] Features { get; set; }

        /// <summary>
        ///     Could be point groups, circles, cylinders, or planes.
        /// </summary>
        [DataMember]
        public Descriptor[] SourceDescriptors { get; set; }

        #endregion Public Properties
    }
}
