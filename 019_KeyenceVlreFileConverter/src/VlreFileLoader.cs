/*
 * Reads a .vlre file by chaining the type-marked deserialization pieces, then picks the mesh and
 * the STEP bytes out of the resulting storage by GUID key. The resolver is wrapped so that a GUID
 * with no known proxy turns into a plain object instead of failing. Files that also hold other
 * data therefore still load. Missing mesh or STEP data becomes an empty array, which the converter
 * checks to skip that output.
 */
using System;
using System.Collections.Generic;
using Keyence.VlreFileConverter.Internals.ReverseEngineeringFileStorages;
using Keyence.VlreFileConverter.Internals.ReverseEngineeringFileStorages.DummyTypes;
using Keyence.VlreFileConverter.Internals.ReverseEngineeringFileStorages.SimpleTypes;
using Keyence.VlreFileConverter.Internals.TypeMarkedSerializations;
using Keyence.VlreFileConverter.Internals.StlFileIOLib.DataTypes;

namespace Keyence.VlreFileConverter;

/// <summary>
/// .vlreファイルからデータを読み取る。
/// </summary>
internal static class VlreFileLoader
{
    public static VlreFileData LoadFile(string filePath)
    {
        // These types, and their direct non-public nested types, are scanned for
        // SerializationProxyAttribute to build the GUID-to-proxy map.
        var deserializerTypes = new[]
        {
            typeof(ReverseEngineeringFileStorage),
            typeof(Internals.KeyValueStorages.KeyValueStorage),
            typeof(MeshDataModel),
            typeof(ThreeDModelMesh),
        };

        // These are passed to DataContractSerializer as known types, together with
        // DeserializerSpecifiedObject and object[], so that values of these types inside stored
        // dictionaries can be read.
        var dataContractKnownTypes = new[]
        {
            typeof(int[]),
            typeof(System.Drawing.Color),
            typeof(Vector3D),
            typeof(Matrix4X4D),
            typeof(Color4D),
            typeof(System.Collections.ObjectModel.ReadOnlyCollection<object>),
            typeof(System.Collections.ObjectModel.ReadOnlyCollection<object[]>),
        };

        var deserializer = new ReverseEngineeringDataSerializer(
            new TypeMarkedSerializer(
                new TypeMarkedObjectDeserializer(
                    new SkipMissingTypeDeserializerResolver(
                        TypeSpecifiedDeserializerResolver.Create(deserializerTypes)),
                    dataContractKnownTypes)));
        
        var reverseEngineeringFileStorage = deserializer.Deserialize(filePath);

        // The keys are tried in order and the first non-null result is used. If Read returns null
        // for all three keys, the mesh is treated as absent.
        var threeDModelMesh =
            reverseEngineeringFileStorage.Read<ThreeDModelMesh>("B9E5CEF7-95EF-49CB-8181-812F907B6B18") ??
            reverseEngineeringFileStorage.Read<ThreeDModelMesh>("2A00FC72-F225-462D-97B3-0065640A6808") ??
            reverseEngineeringFileStorage.Read<ThreeDModelMesh>("8B097C64-39AE-411F-80AB-3A0D9CAE75CA");

        var booleanStepFile = reverseEngineeringFileStorage.Read<byte[]>("6C39E2DB-B9B2-40D3-A9C1-DE0A717604F4") ??
                              [];

        // Null-conditional access covers both a missing mesh and a mesh without a MeshDataModel,
        // and yields empty arrays in either case.
        return new VlreFileData(
            threeDModelMesh?.MeshDataModel?.Vertices ?? [],
            threeDModelMesh?.MeshDataModel?.Indices ?? [],
            booleanStepFile);
    }

    /// <summary>
    /// Resolver decorator that never reports a missing GUID. When the inner resolver has no entry,
    /// both lookup methods fall back to a proxy that ignores its dictionary.
    /// </summary>
    private class SkipMissingTypeDeserializerResolver : IDeserializerResolver
    {
        private readonly IDeserializerResolver _resolver;

        public SkipMissingTypeDeserializerResolver(IDeserializerResolver resolver)
        {
            _resolver = resolver;
        }

        public IEnumerable<Type> KnownTypes => _resolver.KnownTypes;

        public ISerializationProxy ResolveDeserializer(string typeGuid)
        {
            // Example: an unknown node nested inside a known one is deserialized to a bare object.
            // The outer proxy then receives that object as the member value, instead of the read
            // failing.
            return _resolver.TryResolveDeserializer(typeGuid, out var proxy)
                ? proxy
                : new NullSerializationProxy();
        }

        public bool TryResolveDeserializer(string typeGuid, out ISerializationProxy proxy)
        {
            if (_resolver.TryResolveDeserializer(typeGuid, out proxy))
            {
                return true;
            }

            proxy = new NullSerializationProxy();
            // Because this method returns true even on a miss, callers that test the result never
            // see an unresolved GUID.
            return true;
        }

        private sealed class NullSerializationProxy : ISerializationProxy
        {
            public object Deserialize(IDictionary<string, object> dictionary)
            {
                // A new object is returned for each unknown node, so no two such nodes share an
                // instance.
                return new object();
            }
        }
    }
}
