using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request to the SetUIConfiguration operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class SetUIConfigurationRequest : OperationRequest
    {
        /// <summary>
        /// Determines if the navigation bar is enabled
        /// </summary>
        [DataMember]
        public bool IsNavigationBarEnabled { get; set; }

        /// <summary>
        /// Determines if the navigation bar is visible
        /// </summary>
        [DataMember]
        public bool IsNavigationBarVisible { get; set; }
    }
}
