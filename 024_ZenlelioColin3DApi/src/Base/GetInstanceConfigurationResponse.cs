/*
 * Response contract describing a running instance: configuration and install directories, debug
 * log path, a temporary-instance flag and a user level.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class GetInstanceConfigurationResponse : OperationResponse
    {
        #region Public Properties

        [DataMember]
        public string ConfigDir { get; set; }

        /// <summary>
        ///     Directory in which COLIN3D is installed in.
        /// </summary>
        [DataMember]
        public string InstallDir { get; set; }

        [DataMember]
        public string DebugLogFilePath { get; set; }

        /// <summary>
        /// A plain bool, so it serializes as false when never set.
        /// </summary>
        [DataMember]
        public bool TempInstance { get; set; }

        /// <summary>
        /// Carried as a plain int, with no range defined in this contract.
        /// </summary>
        [DataMember]
        public int UserLevel { get; set; }

        #endregion Public Properties
    }
}
