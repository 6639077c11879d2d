using System;
using System.Collections.Generic;

namespace Keyence.VlreFileConverter.Internals.TypeMarkedSerializations;

/// <summary>
/// Finds the proxy for a type GUID.
/// </summary>
internal interface IDeserializerResolver
{
    IEnumerable<Type> KnownTypes { get; }

    ISerializationProxy ResolveDeserializer(string typeGuid);

    bool TryResolveDeserializer(string typeGuid, out ISerializationProxy proxy);
}
