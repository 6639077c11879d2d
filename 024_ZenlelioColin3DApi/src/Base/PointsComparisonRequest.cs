/*
 * Request contract naming source and destination Descriptor arrays to compare, plus a file path
 * for a screenshot.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// Silences code-analysis rule CA1716 for this type; it has no effect on runtime behaviour or
    /// serialization.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1716")]
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class PointsComparisonRequest : OperationRequest
    {
        #region Public Properties

        [DataMember]
        public Descriptor[] DestinationDescriptors { get; set; }

        [DataMember]
        public Descriptor[] SourceDescriptors { get; set; }

        [DataMember]
        public string ScreenshotFilePath { get; set; }

        #endregion Public Properties
    }
}
