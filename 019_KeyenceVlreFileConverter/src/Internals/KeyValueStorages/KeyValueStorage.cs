using System.Collections.Generic;
using Keyence.VlreFileConverter.Internals.TypeMarkedSerializations;

namespace Keyence.VlreFileConverter.Internals.KeyValueStorages;

/// <summary>
/// The entries of a .vlre project, by storage key. In the file it is a type-marked object whose
/// members are the entries themselves. The proxy GUID is this build's own: no .vlre specification
/// or sample was available.
/// </summary>
internal sealed class KeyValueStorage
{
    private readonly IDictionary<string, object> _values;

    private KeyValueStorage(IDictionary<string, object> values)
    {
        _values = values;
    }

    /// <summary>
    /// Returns null when the key is absent or its value is not a T.
    /// </summary>
    public T Read<T>(string key) where T : class
    {
        return _values.TryGetValue(key, out var value) ? value as T : null;
    }

    [SerializationProxy("E18E26CC-56DD-4E04-B984-95263D8B61CC")]
    private sealed class Proxy : ISerializationProxy
    {
        public object Deserialize(IDictionary<string, object> dictionary)
        {
            return new KeyValueStorage(dictionary);
        }
    }
}
