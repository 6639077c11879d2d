using System;
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// A request to show a message bar item
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class ShowMessageBarRequest : OperationRequest
    {
        /// <summary>
        /// The button to display in the message bar (can be null)
        /// </summary>
        [DataMember]
        public MessageBarButton Button { get; set; }

        /// <summary>
        /// The message bars text label when the button is pressed
        /// </summary>
        [DataMember]
        public string ClickedButtonMessageBarText { get; set; }

        /// <summary>
        /// The id of the message bar item to show
        /// </summary>
        [DataMember]
        public Guid MessageBarId { get; set; }

        /// <summary>
        /// The messbar's messages' text label 
        /// </summary>
        [DataMember]
        public string MessageBarText { get; set; }
    }
}
