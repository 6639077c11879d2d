using System;

namespace Keyence.VlreFileConverter.Internals.StlFileIOLib.DataTypes;

internal readonly struct StlVector
{
    public StlVector(float x, float y, float z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    public float X { get; }

    public float Y { get; }

    public float Z { get; }

    public static StlVector operator -(StlVector a, StlVector b)
    {
        return new StlVector(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
    }

    public static StlVector Cross(StlVector a, StlVector b)
    {
        return new StlVector(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
    }

    public StlVector Normalize()
    {
        var length = (float)Math.Sqrt(X * X + Y * Y + Z * Z);
        return new StlVector(X / length, Y / length, Z / length);
    }
}
