/*
 * Uses reflection over a list of types to build the lookup from type GUID strings to factories
 * that create ISerializationProxy instances. Each given type and its direct non-public nested
 * types are scanned twice. A class carrying SerializationProxyAttribute maps to a factory that
 * constructs that class, and a method carrying the attribute maps to a factory that invokes it.
 * The two maps are merged into one dictionary, which TypeSpecifiedDeserializerResolver builds on
 * first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Keyence.VlreFileConverter.Internals.TypeMarkedSerializations;

internal class DeserializerResolver
{
    public static Dictionary<string, Func<ISerializationProxy>> CreateGuidToSerializationProxyFactory(IReadOnlyList<Type> types)
    {
        // Nested types are taken only one level deep and only when non-public. A public nested
        // proxy class is therefore found only if it is passed in the list itself.
        var concatenatedTypes = types
            .SelectMany(t => new[] { t }.Concat(t.GetNestedTypes(BindingFlags.NonPublic)))
            .ToArray();
        var serializationProxyFactoriesFromTypes = CreateSerializationProxyFactoryFromTypes(concatenatedTypes);
        var guidToFactoryMethodDictionary = CreateGuidToFactoryMethodDictionary(concatenatedTypes);

        // ToDictionary throws ArgumentException when the same GUID appears on a class and on a
        // method, so every GUID must be unique across all scanned types and methods.
        return ConcatDictionaries(serializationProxyFactoriesFromTypes, guidToFactoryMethodDictionary);
    }

    private static Dictionary<TKey, TValue> ConcatDictionaries<TKey, TValue>(params Dictionary<TKey, TValue>[] dictionaries)
    {
        return dictionaries
            .SelectMany(dictionary => dictionary)
            .ToDictionary(pair => pair.Key, pair => pair.Value);
    }

    private static Dictionary<string, Func<ISerializationProxy>> CreateSerializationProxyFactoryFromTypes(IReadOnlyList<Type> types)
    {
        return CreateGuidToDeserializerDictionary(types)
            .ToDictionary(pair => pair.Key, pair => CreateSerializationProxyFactory(pair.Value));
    }

    private static Dictionary<string, Type> CreateGuidToDeserializerDictionary(IReadOnlyList<Type> types)
    {
        return types
            .SelectMany(CreateGuidToTypeDictionary)
            .ToDictionary(pair => pair.Key, pair => pair.Value);
    }

    private static Dictionary<string, Type> CreateGuidToTypeDictionary(Type type)
    {
        return type
            .GetCustomAttributes<SerializationProxyAttribute>()
            .Select(attribute => new KeyValuePair<string, Type>(attribute.Guid, type))
            .ToDictionary(pair => pair.Key, pair => pair.Value);
    }

    /// <summary>
    /// Activator.CreateInstance needs a parameterless constructor. A new proxy instance is created
    /// on every call of the returned factory.
    /// </summary>
    private static Func<ISerializationProxy> CreateSerializationProxyFactory(Type value)
    {
        return () => (ISerializationProxy)Activator.CreateInstance(value);
    }

    private static Dictionary<string, Func<ISerializationProxy>> CreateGuidToFactoryMethodDictionary(IReadOnlyList<Type> types)
    {
        // GetMethods without binding flags returns only public methods, static and instance, so a
        // marked non-public method is never found.
        return types
            .SelectMany(type => type.GetMethods(), (type, method) => new
            {
                type,
                method,
            })
            .SelectMany(
                a => a.method.GetCustomAttributes<SerializationProxyAttribute>(),
                (a, attribute) => new
                {
                    a.method,
                    attribute,
                })
            .ToDictionary(arg => arg.attribute.Guid, arg => ToFunc(arg.method));
    }

    private static Func<ISerializationProxy> ToFunc(MethodInfo methodInfo)
    {
        // This check runs while the whole dictionary is being built. A marked method that is an
        // instance method, takes parameters or has a wrong return type therefore makes the entire
        // lookup fail, not just one read.
        if (!IsStaticVoidMethod(methodInfo))
        {
            throw new TypeMarkedSerializationException("A method which is marked by SerializationProxyAttribute should be Func<ISerializationProxy>.");
        }

        // Invoking with a null target works because the method was checked to be static. The
        // method runs again on every call of the factory.
        return () => (ISerializationProxy)methodInfo.Invoke(null, new object[0]);
    }

    private static bool IsStaticVoidMethod(MethodInfo methodInfo)
    {
        return methodInfo.IsStatic &&
               methodInfo.GetParameters().Length == 0 &&
               typeof(ISerializationProxy).IsAssignableFrom(methodInfo.ReturnType);
    }
}
