/*
 * Request holding only a source file path, serialized as a string.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class CometImportCalibrationMeasurementRequest : OperationRequest
    {
        [DataMember]
        public string FilePath { get; set; }
    }
}
