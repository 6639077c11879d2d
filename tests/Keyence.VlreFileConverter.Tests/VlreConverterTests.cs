using System.IO;
using BralaLia;
using Xunit;

namespace Keyence.VlreFileConverter.Tests;

public class VlreConverterTests
{
    [Fact]
    public void Convert_WritesIntoCacheFolder_AndReportsThePaths()
    {
        using (var files = new VlreFiles())
        {
            var input = files.WriteProject("bracket.vlre", (VlreFiles.MeshKey, VlreFiles.Mesh()), (VlreFiles.StepKey, VlreFiles.Step));
            var cache = Directory.CreateDirectory(Path.Combine(files.Dir, "cache")).FullName;
            var converter = new VlreConverter();

            converter.Convert(input, cache);

            Assert.Equal(Path.Combine(cache, "bracket.stl"), converter.StlFilePath);
            Assert.Equal(Path.Combine(cache, "bracket.step"), converter.StepFilePath);
            Assert.StartsWith("solid bracket", File.ReadAllText(converter.StlFilePath));
            Assert.Equal(VlreFiles.Step, File.ReadAllBytes(converter.StepFilePath));
        }
    }
}
