/*
 * Declares a static integer field whose memory address stays fixed.
 */
using System.Runtime.CompilerServices;

internal class Module
{
    /// <summary>
    /// The garbage collector never relocates this field, so its address stays valid.
    /// </summary>
    [FixedAddressValueType]
    internal static int moduleAnchor;
}
