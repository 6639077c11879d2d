using System.Runtime.Serialization;

namespace Keyence.VlreFileConverter.Internals.ReverseEngineeringFileStorages.SimpleTypes;

/// <summary>
/// A DataContract value that a .vlre file may hold. The converter reads none of it: it is here so
/// that a graph holding one still loads.
/// </summary>
[DataContract]
internal sealed class Color4D
{
}
