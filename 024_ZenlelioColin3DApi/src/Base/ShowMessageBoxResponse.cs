using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The response for the ShowMessageBox operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class ShowMessageBoxResponse : OperationResponse
    {
        /// <summary>
        /// The clicked button
        /// </summary>
        [DataMember]
        public MessageBoxResult Result { get; set; }
    }
}
