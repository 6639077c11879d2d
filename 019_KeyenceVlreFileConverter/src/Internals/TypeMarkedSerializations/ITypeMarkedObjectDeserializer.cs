using System;
using System.Collections.Generic;

namespace Keyence.VlreFileConverter.Internals.TypeMarkedSerializations;

/// <summary>
/// Turns a deserialized type-marked object into the object its proxy builds.
/// </summary>
internal interface ITypeMarkedObjectDeserializer
{
    object Deserialize(object obj);

    IEnumerable<Type> KnownTypes { get; }
}
