/*
 * Holder that ignores every object, for reads where deserialized objects need no disposal.
 */
namespace Keyence.VlreFileConverter.Internals.TypeMarkedSerializations;

/// <summary>
/// Deserialize時にDisposeが必要なオブジェクトを保持しない
/// </summary>
internal class NullDeserializedObjectHolder : IDeserializedObjectHolder
{
    public void AddObject(object obj)
    {
    }
}
