using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The Request to the SetMainWindowState operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class SetMainWindowStateRequest : OperationRequest
    {
        /// <summary>
        /// Determines, whether the main window should become the active window by activating it
        /// </summary>
        [DataMember]
        public bool Activate { get; set; }

        /// <summary>
        /// Determines whether the main window should accept user input (mouse / keyboard)
        /// </summary>
        [DataMember]
        public bool Enabled { get; set; }

        /// <summary>
        /// The window's state (minized, maximized, or restored to it's original state)
        /// </summary>
        [DataMember]
        public WindowState WindowState { get; set; }
    }
}
