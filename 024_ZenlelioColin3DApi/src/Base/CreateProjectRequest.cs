using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base.Model;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The Request to the CreateProject operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class CreateProjectRequest : OperationRequest
    {
        /// <summary>
        /// Determines the type of the project to create
        /// </summary>
        [DataMember]
        public ProjectType ProjectType { get; set; }

        /// <summary>
        /// The list of devices to connect to this project
        /// </summary>
        [DataMember]
        public DeviceCategory[] SelectedDeviceCategories { get; set; }
    }
}
