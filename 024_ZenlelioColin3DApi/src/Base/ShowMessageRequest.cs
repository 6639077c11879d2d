using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request to the ShowMessage operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class ShowMessageRequest : OperationRequest
    {
        /// <summary>
        /// Gets or sets the size of the font. 
        /// </summary>
        [DataMember]
        public double FontSize { get; set; }

        /// <summary>
        /// Gets or sets the image file path of the image to display.
        /// </summary>
        [DataMember]
        public string ImageFilePath { get; set; }

        /// <summary>
        /// Gets or sets the text of the message.
        /// </summary>
        [DataMember]
        public string MessageText { get; set; }
    }
}
