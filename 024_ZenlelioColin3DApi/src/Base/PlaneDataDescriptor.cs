/*
 * Serializable subtype of FeatureDataDescriptor that adds no members.
 */
using System.Runtime.Serialization;

namespace Zenlelio.Colin3D.Api.Base
{
    [DataContract(Namespace = Namespaces.WebservicesPath)]
    public class PlaneDataDescriptor : FeatureDataDescriptor
    {
    }
}
