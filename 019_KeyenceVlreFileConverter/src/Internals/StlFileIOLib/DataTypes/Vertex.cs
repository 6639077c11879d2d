namespace Keyence.VlreFileConverter.Internals.StlFileIOLib.DataTypes;

/// <summary>
/// One mesh vertex.
/// </summary>
internal readonly struct Vertex
{
    public Vertex(Vector3F position)
    {
        Position = position;
    }

    public Vector3F Position { get; }
}
