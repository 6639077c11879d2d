/*
 * Request with a source file path, nominal data descriptors and two flags. One flag disables
 * importing 3D data and the other resets the transformation; both default to false when omitted.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class CometImport3DMeasurementRequest : OperationRequest
    {
        [DataMember]
        public bool Disable3DDataImport { get; set; }

        [DataMember]
        public string FilePath { get; set; }

        [DataMember]
        public Descriptor[] NominalDataDescriptors { get; set; }

        [DataMember]
        public bool ResetTransformation { get; set; }
    }
}
