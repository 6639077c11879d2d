using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// The request for the ExportTransformation operation
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class ExportTransformationRequest : OperationRequest
    {
        /// <summary>
        /// Gets or sets the file path.
        /// </summary>
        /// <value>The file path.</value>
        [DataMember]
        public string FilePath { get; set; }

        /// <summary>
        /// Gets or sets the transformation.
        /// </summary>
        /// <value>The transformation.</value>
        [DataMember]
        public Matrix4 Transformation { get; set; }
    }
}
