/*
 * Turns each DeserializerSpecifiedObject into a real object: it resolves a proxy from the object's
 * type GUID and hands that proxy the member dictionary. Any other object is returned unchanged.
 * Nested type-marked values inside the dictionary are converted first, so the conversion runs
 * depth first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Keyence.VlreFileConverter.Internals.TypeMarkedSerializations;

internal class TypeMarkedObjectDeserializer : ITypeMarkedObjectDeserializer
{
    private readonly IDeserializerResolver _deserializerResolver;
    private readonly Type[] _dataContractKnownTypes;

    public TypeMarkedObjectDeserializer(IDeserializerResolver deserializerResolver, params Type[] dataContractKnownTypes)
    {
        _deserializerResolver = deserializerResolver;
        _dataContractKnownTypes = dataContractKnownTypes;
    }

    public object Deserialize(object obj)
    {
        return DeserializeTypeMarkedObject(obj);
    }

    public IEnumerable<Type> KnownTypes
    {
        // DeserializerSpecifiedObject and object[] are added to the configured types, because the
        // serializer must recognise both in every file.
        get { return _dataContractKnownTypes.Concat(new[] { typeof(DeserializerSpecifiedObject), typeof(object[]) }); }
    }

    private object DeserializeTypeMarkedObject(object obj)
    {
        if (!(obj is DeserializerSpecifiedObject value))
        {
            return obj;
        }

        return Deserialize(value);
    }

    private object Deserialize(DeserializerSpecifiedObject keyValuePair)
    {
        try
        {
            var proxy = _deserializerResolver.ResolveDeserializer(keyValuePair.TypeGuid);
            // Example: a node with GUID A whose Value is {"n": 3, "child": node with GUID B}. B is
            // resolved and deserialized first, then A's proxy receives {"n": 3, "child": result of
            // B}.
            var dictionary = keyValuePair.Value
                .ToDictionary(pair => pair.Key, pair => DeserializeTypeMarkedObject(pair.Value));
            return proxy.Deserialize(dictionary);
        }
        catch (KeyNotFoundException e)
        {
            return new DeserializerNotFoundException(
                "Deserialize not found(TypeGuid: " + keyValuePair.TypeGuid + ")", e);
        }
    }
}
