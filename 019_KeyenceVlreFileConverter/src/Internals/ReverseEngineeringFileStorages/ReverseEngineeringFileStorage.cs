using System.Collections.Generic;
using Keyence.VlreFileConverter.Internals.KeyValueStorages;
using Keyence.VlreFileConverter.Internals.TypeMarkedSerializations;

namespace Keyence.VlreFileConverter.Internals.ReverseEngineeringFileStorages;

/// <summary>
/// The root object of a .vlre file: a type-marked object whose member "Storage" is the
/// KeyValueStorage of the project's entries. The proxy GUID is this build's own: no .vlre
/// specification or sample was available.
/// </summary>
internal sealed class ReverseEngineeringFileStorage
{
    private readonly KeyValueStorage _storage;

    private ReverseEngineeringFileStorage(KeyValueStorage storage)
    {
        _storage = storage;
    }

    /// <summary>
    /// Returns null when the key is absent or its value is not a T.
    /// </summary>
    public T Read<T>(string key) where T : class
    {
        return _storage.Read<T>(key);
    }

    [SerializationProxy("0BD9C84B-171E-4D56-9D95-B341A7134D2F")]
    private sealed class Proxy : ISerializationProxy
    {
        public object Deserialize(IDictionary<string, object> dictionary)
        {
            return new ReverseEngineeringFileStorage((KeyValueStorage)dictionary["Storage"]);
        }
    }
}
