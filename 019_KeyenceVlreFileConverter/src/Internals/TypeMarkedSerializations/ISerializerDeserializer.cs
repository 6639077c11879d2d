using System.IO;
using System.Threading;

namespace Keyence.VlreFileConverter.Internals.TypeMarkedSerializations;

internal interface ISerializerDeserializer
{
    object ReadObject(Stream stream, CancellationToken cancellationToken);
}
