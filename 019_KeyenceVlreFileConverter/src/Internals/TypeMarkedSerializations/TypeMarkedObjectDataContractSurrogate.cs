/*
 * Read-only data contract surrogate. DataContractSerializer hands it each object it has read, and
 * it replaces that object with the result of the type-marked deserializer, registering the result
 * with a holder for later disposal. A cancellation check runs before each conversion, so a cancel
 * takes effect between objects. Every serialization-side member and code-import member throws
 * NotSupportedException, so a serializer configured with this surrogate can only read.
 */
using System;
using System.CodeDom;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;

namespace Keyence.VlreFileConverter.Internals.TypeMarkedSerializations;

internal class TypeMarkedObjectDataContractSurrogate : IDataContractSurrogate
{
    private readonly ITypeMarkedObjectDeserializer _typeMarkedObjectDeserializer;

    private readonly IDeserializedObjectHolder _deserializeObjectHolder;

    private readonly CancellationToken _cancellationToken;


    public TypeMarkedObjectDataContractSurrogate(ITypeMarkedObjectDeserializer typeMarkedObjectDeserializer,
                                                 IDeserializedObjectHolder deserializeObjectHolder,
                                                 CancellationToken cancellationToken)
    {
        _typeMarkedObjectDeserializer = typeMarkedObjectDeserializer;
        _deserializeObjectHolder = deserializeObjectHolder;
        _cancellationToken = cancellationToken;
    }

    /// <summary>
    /// Returning the type unchanged keeps the declared data contracts. The data is parsed by the
    /// normal contracts, and only the resulting objects are replaced.
    /// </summary>
    public Type GetDataContractType(Type type)
    {
        return type;
    }

    public object GetObjectToSerialize(object obj, Type targetType)
    {
        throw new NotSupportedException();
    }

    public object GetDeserializedObject(object obj, Type targetType)
    {
        // Objects converted before this throw are already in the holder, so the cancellation
        // handler in TypeMarkedSerializer.ReadObject can dispose them.
        _cancellationToken.ThrowIfCancellationRequested();
        var result = _typeMarkedObjectDeserializer.Deserialize(obj);
        // Every result is offered to the holder. The real holder keeps only the IDisposable ones,
        // and the null holder keeps none.
        _deserializeObjectHolder.AddObject(result);

        return result;
    }


    public object GetCustomDataToExport(MemberInfo memberInfo, Type dataContractType)
    {
        throw new NotSupportedException();
    }

    public object GetCustomDataToExport(Type clrType, Type dataContractType)
    {
        throw new NotSupportedException();
    }


    public void GetKnownCustomDataTypes(Collection<Type> customDataTypes)
    {
        throw new NotSupportedException();
    }

    public Type GetReferencedTypeOnImport(string typeName, string typeNamespace, object customData)
    {
        throw new NotSupportedException();
    }

    public CodeTypeDeclaration ProcessImportedType(CodeTypeDeclaration typeDeclaration, CodeCompileUnit compileUnit)
    {
        throw new NotSupportedException();
    }
}
