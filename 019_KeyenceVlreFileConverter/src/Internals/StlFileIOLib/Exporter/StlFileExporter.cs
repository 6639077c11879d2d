using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using Keyence.VlreFileConverter.Internals.StlFileIOLib.DataTypes;

namespace Keyence.VlreFileConverter.Internals.StlFileIOLib.Exporter;

/// <summary>
/// Writes triangles as an ASCII STL file. A cancelled export leaves no file behind.
/// </summary>
internal class StlFileExporter
{
    public void Export(string outputFilePath, List<StlTriangle> triangles, StlFileFormat format, CancellationToken cancellationToken)
    {
        FileOutputCancelRecover.RecoverCancel(() => WriteAscii(outputFilePath, triangles, cancellationToken), outputFilePath);
    }

    private static void WriteAscii(string outputFilePath, List<StlTriangle> triangles, CancellationToken cancellationToken)
    {
        var name = Path.GetFileNameWithoutExtension(outputFilePath);
        using (var writer = new StreamWriter(outputFilePath, false))
        {
            writer.WriteLine("solid " + name);
            foreach (var triangle in triangles)
            {
                cancellationToken.ThrowIfCancellationRequested();
                writer.WriteLine("  facet normal " + Format(triangle.Normal));
                writer.WriteLine("    outer loop");
                writer.WriteLine("      vertex " + Format(triangle.P1));
                writer.WriteLine("      vertex " + Format(triangle.P2));
                writer.WriteLine("      vertex " + Format(triangle.P3));
                writer.WriteLine("    endloop");
                writer.WriteLine("  endfacet");
            }

            writer.WriteLine("endsolid " + name);
        }
    }

    private static string Format(StlVector v)
    {
        return string.Format(CultureInfo.InvariantCulture, "{0:e6} {1:e6} {2:e6}", v.X, v.Y, v.Z);
    }
}
