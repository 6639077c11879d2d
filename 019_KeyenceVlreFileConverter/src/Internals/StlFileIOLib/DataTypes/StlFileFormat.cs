namespace Keyence.VlreFileConverter.Internals.StlFileIOLib.DataTypes;

internal enum StlFileFormat
{
    Ascii,
}
