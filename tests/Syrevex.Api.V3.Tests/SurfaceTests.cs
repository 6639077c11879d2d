using System;
using System.IO;
using Syrevex.Api.V3;
using Syrevex.Api.V3.Surface;
using Xunit;

// The Surface module's B-rep structure against its stand-in (stubs/csharpapiv3).
public class SurfaceTests
{
    [Fact]
    public void ADPBrepStruct_DumpsItsPropertiesToTheGeoDocFileAndReadsThemBack()
    {
        GeoApi.Initialize();
        Surface.Initialize();
        string file = Path.GetTempFileName();
        try
        {
            using (var points = new Points())
            using (var brep = new ADPBrepStruct())
            using (var read = new ADPBrepStruct())
            {
                points.addPoint(new Vector3D(1, 2, 3));
                brep.Mesh = points;
                brep.GeoDocFileName = file;
                brep.DumpGeoDocFile = true;
                brep.dumpGeoDocFile();

                read.readGeoDocFile(file);
                Assert.Equal(file, read.GeoDocFileName);
                Assert.True(read.DumpGeoDocFile);

                File.Delete(file);
                Assert.Throws<ApplicationException>(() => read.readGeoDocFile(file));
            }
        }
        finally
        {
            File.Delete(file);
        }
    }
}
