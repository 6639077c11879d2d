/*
 * Request naming a left and a right artifact sphere, an artifact temperature, and result meshes
 * keyed by integer.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Comet
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class CometVDI2634CalculationRequest : OperationRequest
    {
        [DataMember]
        public string ArtifactLeftSphereName { get; set; }

        [DataMember]
        public string ArtifactRightSphereName { get; set; }

        [DataMember]
        public double ArtifactTemperature { get; set; }

        /// <summary>
        /// Dictionary keys are unique ints. DataContractSerializer writes the dictionary as a list
        /// of key/value pairs, with each value being a base-typed Descriptor.
        /// </summary>
        [DataMember]
        public Dictionary<int, Descriptor> ResultMeshes { get; set; }
    }
}
