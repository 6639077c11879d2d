using Keyence.VlreFileConverter.Internals.StlFileIOLib.DataTypes;

namespace Keyence.VlreFileConverter;

/// <summary>
/// .vlreファイルデータ
/// </summary>
internal sealed class VlreFileData
{
    /// <summary>
    /// 頂点データ
    /// </summary>
    public Vertex[] Vertices { get; }

    /// <summary>
    /// メッシュデータ
    /// </summary>
    public uint[] Indices { get; }

    /// <summary>
    /// BooleanStepファイルのデータ
    /// 取得できない場合は、空のバイト配列。
    /// </summary>
    public byte[] BooleanStepFile { get; }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="vertices">頂点</param>
    /// <param name="indices">インデックス</param>
    /// <param name="booleanStepFile">BooleanStepFile</param>
    public VlreFileData(
        Vertex[] vertices,
        uint[] indices,
        byte[] booleanStepFile)
    {
        // The arrays are stored as given, not copied.
        Vertices = vertices;
        Indices = indices;
        BooleanStepFile = booleanStepFile;
    }
}
