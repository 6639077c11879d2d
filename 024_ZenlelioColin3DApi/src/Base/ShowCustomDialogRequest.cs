using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request for the ShowCustomDialog operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class ShowCustomDialogRequest : OperationRequest
    {
        /// <summary>
        /// The caption of the dialog
        /// </summary>
        [DataMember]
        public string Caption { get; set; }

        /// <summary>
        /// The custom control
        /// </summary>
        public object Control { get; set; }
    }
}
