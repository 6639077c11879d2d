/*
 * Request contract pairing a target file path with the Descriptor of the service result to export
 * as a report.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class ExportReportRequest : OperationRequest
    {
        #region Public Properties

        [DataMember]
        public string FilePath { get; set; }

        [DataMember]
        public Descriptor ServiceResultDescriptor { get; set; }

        #endregion Public Properties
    }
}
