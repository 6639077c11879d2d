/*
 * Response contract giving the project database file path together with the project's state and
 * type.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class GetProjectConfigurationResponse : OperationResponse
    {
        #region Public Properties

        /// <summary>
        ///     ProjectDataBase FileName (absolute path).
        /// </summary>
        [DataMember]
        public string FileName { get; set; }

        /// <summary>
        /// Without explicit Order values, the serializer writes members alphabetically, so
        /// FileName, ProjectState and ProjectType appear in that order.
        /// </summary>
        [DataMember]
        public ProjectState ProjectState { get; set; }

        [DataMember]
        public ProjectType ProjectType { get; set; }

        #endregion Public Properties
    }
}
