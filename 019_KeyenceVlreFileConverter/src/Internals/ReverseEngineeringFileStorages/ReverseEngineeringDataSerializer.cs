using System.IO;
using System.Threading;
using Keyence.VlreFileConverter.Internals.TypeMarkedSerializations;

namespace Keyence.VlreFileConverter.Internals.ReverseEngineeringFileStorages;

/// <summary>
/// Reads a .vlre file: one DataContract XML document whose root is the type-marked
/// ReverseEngineeringFileStorage.
/// </summary>
internal class ReverseEngineeringDataSerializer
{
    private readonly ISerializerDeserializer _serializer;

    public ReverseEngineeringDataSerializer(ISerializerDeserializer serializer)
    {
        _serializer = serializer;
    }

    public ReverseEngineeringFileStorage Deserialize(string path)
    {
        object result = null;
        SerializationExceptionFactory.RunAndWrap(() =>
        {
            using (var stream = File.OpenRead(path))
            {
                result = _serializer.ReadObject(stream, CancellationToken.None);
            }
        });

        return (ReverseEngineeringFileStorage)result;
    }
}
