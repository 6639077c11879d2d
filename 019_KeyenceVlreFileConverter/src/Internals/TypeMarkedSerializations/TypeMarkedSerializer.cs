/*
 * Reads a stream of type-marked data with a DataContractSerializer whose root type is
 * DeserializerSpecifiedObject. Its surrogate rebuilds each node through the type-marked
 * deserializer. A fresh holder collects the disposable results of each read. If the read is
 * cancelled, those results are disposed and the cancellation is rethrown; on success or any other
 * exception, nothing is disposed here.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;

namespace Keyence.VlreFileConverter.Internals.TypeMarkedSerializations;

internal class TypeMarkedSerializer : ISerializerDeserializer
{
    private readonly ITypeMarkedObjectDeserializer _typeMarkedObjectDeserializer;

    public TypeMarkedSerializer(ITypeMarkedObjectDeserializer typeMarkedObjectDeserializer)
    {
        _typeMarkedObjectDeserializer = typeMarkedObjectDeserializer;
    }

    public object ReadObject(Stream stream, CancellationToken cancellationToken)
    {
        // A new holder per call keeps reads independent. A shared holder would also dispose
        // objects that earlier, successful reads had returned.
        var deserializedObjectHolder = new DeserializedObjectHolder();
        try
        {
            return CreateSerializer(deserializedObjectHolder, cancellationToken).ReadObject(stream);
        }
        catch (OperationCanceledException)
        {
            deserializedObjectHolder.DisposeDeserializedObject();
            throw;
        }
    }

    private DataContractSerializer CreateSerializer(IDeserializedObjectHolder deserializeObjectHolder, CancellationToken cancellationToken)
    {
        return new DataContractSerializer(
            typeof(DeserializerSpecifiedObject),
            new DataContractSerializerSettings
            {
                PreserveObjectReferences = true, // アイテムの循環参照を許す
                DataContractSurrogate =
                    new TypeMarkedObjectDataContractSurrogate(_typeMarkedObjectDeserializer, deserializeObjectHolder, cancellationToken), //サロゲートで、位置指定型シリアライズのデータ型の読み込みをする
                KnownTypes = _typeMarkedObjectDeserializer.KnownTypes.ToArray(),
            });
    }
}
