using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base.Model;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The response of the EnumerateNavigationSteps operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class EnumerateNavigationStepsResponse : OperationResponse
    {
        /// <summary>
        /// The active step of the navigation bar
        /// </summary>
        [DataMember]
        public NavigationStep ActiveStep { get; set; }

        /// <summary>
        /// All steps in the navigation bar order by the position within the navigation bar ascending
        /// </summary>
        [DataMember]
        public NavigationStep[] AvailableSteps { get; set; }
    }
}
