namespace Keyence.VlreFileConverter.Internals.StlFileIOLib.DataTypes;

internal readonly struct Vector3F
{
    public Vector3F(float x, float y, float z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    public float X { get; }

    public float Y { get; }

    public float Z { get; }
}
