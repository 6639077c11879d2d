// Example host for Syrevex.Api.V3: does what the host CAD program does before a script or add-in
// uses the API (initialize it and its Surface module against the native engine, here the stand-ins in
// stubs/csharpapiv3), then builds a point set, fits a plane to it with the BestFitPlane operation and
// prints the result, and keeps the point set in a B-rep structure whose GeoDoc file it dumps and reads.
using System;
using System.Globalization;
using System.IO;
using Syrevex.Api.V3;
using Syrevex.Api.V3.Surface;

static class Program
{
    static int Main()
    {
        GeoApi.Initialize();
        Surface.Initialize();

        // Five points on the plane z = 1 + x/2.
        double[,] xyz = { { 0, 0, 1 }, { 2, 0, 2 }, { 0, 2, 1 }, { 2, 2, 2 }, { 1, 1, 1.5 } };
        using (var points = new Points())
        using (var fit = new BestFitPlane())
        {
            for (int i = 0; i < xyz.GetLength(0); i++)
                points.addPoint(new Vector3D(xyz[i, 0], xyz[i, 1], xyz[i, 2]));

            fit.Selection = points;
            fit.run();

            using (Plane plane = fit.ResultFeature)
            using (Vector3D origin = plane.Origin)
            using (Vector3D normal = plane.Normal)
            {
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
                    "{0} points, best-fit plane: origin ({1:F3}, {2:F3}, {3:F3}), normal ({4:F3}, {5:F3}, {6:F3})",
                    points.NumPts, origin.x(), origin.y(), origin.z(), normal.x(), normal.y(), normal.z()));
            }

            using (var brep = new ADPBrepStruct())
            using (var read = new ADPBrepStruct())
            {
                brep.Mesh = points;
                brep.GeoDocFileName = Path.Combine(Path.GetTempPath(), "SyrevexApi.geodoc");
                brep.DumpGeoDocFile = true;
                brep.dumpGeoDocFile();
                read.readGeoDocFile(brep.GeoDocFileName);
                Console.WriteLine("GeoDoc file read back: GeoDocFileName {0}, DumpGeoDocFile {1}", read.GeoDocFileName, read.DumpGeoDocFile);
            }
        }
        return 0;
    }
}
