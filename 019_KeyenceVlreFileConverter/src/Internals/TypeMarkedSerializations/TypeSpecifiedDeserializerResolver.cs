/*
 * Resolves a type GUID to a new ISerializationProxy, using the map that DeserializerResolver
 * builds from the given types. The map is built on the first lookup, so reflection errors such as
 * a duplicate GUID surface at the first resolve rather than at Create. ResolveDeserializer throws
 * for an unknown GUID, while TryResolveDeserializer returns false with a null proxy.
 */
using System;
using System.Collections.Generic;

namespace Keyence.VlreFileConverter.Internals.TypeMarkedSerializations;

internal class TypeSpecifiedDeserializerResolver : IDeserializerResolver
{
    private readonly Lazy<Dictionary<string, Func<ISerializationProxy>>> _lazy;

    public IEnumerable<Type> KnownTypes { get; }


    public static TypeSpecifiedDeserializerResolver Create(params Type[] types)
    {
        return new TypeSpecifiedDeserializerResolver(
            new Lazy<Dictionary<string, Func<ISerializationProxy>>>(() => DeserializerResolver.CreateGuidToSerializationProxyFactory(types)),
            types);
    }

    private TypeSpecifiedDeserializerResolver(Lazy<Dictionary<string, Func<ISerializationProxy>>> lazy, Type[] types)
    {
        KnownTypes = types;
        _lazy = lazy;
    }


    public ISerializationProxy ResolveDeserializer(string typeGuid)
    {
        if (!TryResolveDeserializer(typeGuid, out var proxy))
        {
            throw new TypeMarkedSerializationException("KeyNotFound :" + typeGuid);
        }

        return proxy;
    }

    public bool TryResolveDeserializer(string typeGuid, out ISerializationProxy proxy)
    {
        if (_lazy.Value.TryGetValue(typeGuid, out var proxyFactory))
        {
            // Each hit calls the factory, so a proxy marked on a class is newly constructed for
            // every lookup.
            proxy = proxyFactory();
            return true;
        }

        proxy = null;
        return false;
    }
}
