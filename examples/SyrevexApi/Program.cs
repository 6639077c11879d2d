// Example host for Syrevex.Api.V3: does what the host CAD program does before a script or add-in
// uses the API (initialize it against the native engine, here the stand-in stubs/csharpapiv3), then
// builds a point set, fits a plane to it with the BestFitPlane operation and prints the result.
using System;
using System.Globalization;
using Syrevex.Api.V3;

static class Program
{
    static int Main()
    {
        GeoApi.Initialize();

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
        }
        return 0;
    }
}
