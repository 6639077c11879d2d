using System.Runtime.Serialization;

namespace Keyence.VlreFileConverter.Internals.ReverseEngineeringFileStorages.SimpleTypes;

/// <summary>
/// A point or direction stored as a DataContract value in a .vlre file.
/// </summary>
[DataContract]
internal sealed class Vector3D
{
    [DataMember]
    public double X { get; set; }

    [DataMember]
    public double Y { get; set; }

    [DataMember]
    public double Z { get; set; }
}
