/*
 * Serializable record of an article number, one marker plane and string-keyed sphere clipping
 * planes; only the DataMember properties go on the wire.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class ArtifactProperties
    {
        [DataMember]
        public string ArticleNumber { get; set; }

        [DataMember]
        public Plane MarkerPlane { get; set; }

        [DataMember]
        public Dictionary<string, Plane> SphereClippingPlanes { get; set; }
    }
}
