using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request for the ShowMessageBox operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class ShowMessageBoxRequest : OperationRequest
    {
        /// <summary>
        /// The button of the message box
        /// </summary>
        [DataMember]
        public MessageBoxButton Button { get; set; }

        /// <summary>
        /// The caption of the message box
        /// </summary>
        [DataMember]
        public string Caption { get; set; }

        /// <summary>
        /// The icon of the message box
        /// </summary>
        [DataMember]
        public MessageBoxImage Icon { get; set; }

        /// <summary>
        /// The text of the message box
        /// </summary>
        [DataMember]
        public string MessageBoxText { get; set; }

        /// <summary>
        /// Determines if the message details should be expanded
        /// </summary>
        [DataMember]
        public bool MessageDetailsExpanded { get; set; }

        /// <summary>
        /// The details of the message
        /// </summary>
        [DataMember]
        public string MessageDetailsText { get; set; }
    }
}
