namespace Keyence.VlreFileConverter.Internals.StlFileIOLib.DataTypes;

internal sealed class StlTriangle
{
    public StlTriangle(StlVector p1, StlVector p2, StlVector p3, StlVector normal)
    {
        P1 = p1;
        P2 = p2;
        P3 = p3;
        Normal = normal;
    }

    public StlVector P1 { get; }

    public StlVector P2 { get; }

    public StlVector P3 { get; }

    public StlVector Normal { get; }
}
