/*
 * Runs an action and turns a SerializationException or InvalidDataContractException into a new
 * SerializationException. The new message is "Deserialization failed." plus a line break plus the
 * original message, and the original becomes the inner exception. Every other exception passes
 * through unchanged.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Keyence.VlreFileConverter.Internals.TypeMarkedSerializations;

/// <summary>
/// シリアライズ/デシリアライズ時の例外をラップするクラス。
/// </summary>
internal static class SerializationExceptionFactory
{
    public static void RunAndWrap(Action action)
    {
        try
        {
            action();
        }
        catch (SerializationException e)
        {
            throw Wrap(e);
        }
        catch (InvalidDataContractException e)
        {
            throw Wrap(e);
        }
    }

    private static SerializationException Wrap(Exception exception)
    {
        return new SerializationException(
            string.Format(CultureInfo.InvariantCulture, "Deserialization failed.\r\n{0}", exception.Message), exception);
    }
}
