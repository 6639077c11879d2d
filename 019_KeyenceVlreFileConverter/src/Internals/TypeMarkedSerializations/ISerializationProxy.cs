using System.Collections.Generic;

namespace Keyence.VlreFileConverter.Internals.TypeMarkedSerializations;

/// <summary>
/// Builds one object from the member values of a type-marked entry.
/// </summary>
internal interface ISerializationProxy
{
    object Deserialize(IDictionary<string, object> dictionary);
}
