/*
 * Attribute holding the GUID string that DeserializerResolver uses as the key for a proxy class or
 * a static factory method. Each target can carry it only once.
 */
using System;

namespace Keyence.VlreFileConverter.Internals.TypeMarkedSerializations;

[Serializable]
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
internal sealed class SerializationProxyAttribute : Attribute
{
    private readonly string _guid;

    public SerializationProxyAttribute(string guid)
    {
        _guid = guid;
    }

    public string Guid
    {
        get { return _guid; }
    }
}
