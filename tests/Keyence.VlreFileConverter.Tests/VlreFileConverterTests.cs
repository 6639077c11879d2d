using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace Keyence.VlreFileConverter.Tests;

public class VlreFileConverterTests
{
    [Theory]
    [InlineData("B9E5CEF7-95EF-49CB-8181-812F907B6B18")]
    [InlineData("2A00FC72-F225-462D-97B3-0065640A6808")]
    [InlineData("8B097C64-39AE-411F-80AB-3A0D9CAE75CA")]
    public void Convert_WritesMeshAsStlAndStepBytes(string meshKey)
    {
        using (var files = new VlreFiles())
        {
            var input = files.WriteProject("part.vlre", (meshKey, VlreFiles.Mesh()), (VlreFiles.StepKey, VlreFiles.Step));
            var stl = Path.Combine(files.Dir, "part.stl");
            var step = Path.Combine(files.Dir, "part.step");

            VlreFileConverter.Convert(input, stl, step);

            var lines = File.ReadAllLines(stl).Select(l => l.Trim()).ToArray();
            Assert.Equal(new[] { "0 0 1", "0 1 0" }, Numbers(lines, "facet normal "));
            Assert.Equal(new[] { "0 0 0", "2 0 0", "0 2 0", "0 0 0", "0 0 2", "2 0 0" }, Numbers(lines, "vertex "));
            Assert.Equal(VlreFiles.Step, File.ReadAllBytes(step));
        }
    }

    // Each case writes no STL; the STEP file is written only when the project itself loads.
    [Theory]
    [InlineData("missing file", false)]
    [InlineData("no mesh entry", true)]
    [InlineData("unknown type GUID", true)]
    [InlineData("missing key", true)]
    [InlineData("unknown root type GUID", false)]
    [InlineData("bad file", false)]
    public void Convert_WritesNoStl_WhenTheMeshCannotBeRead(string inputCase, bool stepWritten)
    {
        using (var files = new VlreFiles())
        {
            var step = (VlreFiles.StepKey, (object)VlreFiles.Step);
            var input = Path.Combine(files.Dir, "in.vlre");
            switch (inputCase)
            {
                case "no mesh entry":
                    files.WriteProject("in.vlre", step);
                    break;
                case "unknown type GUID":
                    files.WriteProject("in.vlre", (VlreFiles.MeshKey, VlreFiles.Marked(Guid.NewGuid().ToString())), step);
                    break;
                case "missing key":
                    files.WriteProject("in.vlre", (VlreFiles.MeshKey, VlreFiles.Marked(VlreFiles.ThreeDModelMeshGuid)), step);
                    break;
                case "unknown root type GUID":
                    files.Write("in.vlre", VlreFiles.Marked(Guid.NewGuid().ToString()));
                    break;
                case "bad file":
                    File.WriteAllText(input, "solid not a vlre");
                    break;
            }

            VlreFileConverter.Convert(input, Path.Combine(files.Dir, "out.stl"), Path.Combine(files.Dir, "out.step"));

            Assert.False(File.Exists(Path.Combine(files.Dir, "out.stl")));
            Assert.Equal(stepWritten, File.Exists(Path.Combine(files.Dir, "out.step")));
        }
    }

    private static string[] Numbers(string[] lines, string prefix)
    {
        return lines.Where(l => l.StartsWith(prefix, StringComparison.Ordinal))
                    .Select(l => string.Join(" ", l.Substring(prefix.Length).Split(' ')
                                                   .Select(n => float.Parse(n, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture))))
                    .ToArray();
    }
}
