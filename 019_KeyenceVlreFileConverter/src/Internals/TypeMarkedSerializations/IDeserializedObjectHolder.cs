namespace Keyence.VlreFileConverter.Internals.TypeMarkedSerializations;

/// <summary>
/// Receives each object created while deserializing.
/// </summary>
internal interface IDeserializedObjectHolder
{
    void AddObject(object obj);
}
