using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request to the LoadProject operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class LoadProjectRequest : OperationRequest
    {
        /// <summary>
        /// The Filepath from which to load the project
        /// </summary>
        [DataMember]
        public string FilePath { get; set; }
    }
}
