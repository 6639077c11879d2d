/*
 * Request contract carrying only the file path that the viewer screenshot is written to.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class ExportViewerScreenshotRequest : OperationRequest
    {
        #region Public Properties

        [DataMember]
        public string FilePath { get; set; }

        #endregion Public Properties
    }
}
