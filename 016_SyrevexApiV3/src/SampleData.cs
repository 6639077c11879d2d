/*
 * Builds small sample geometry for other code to use: polylines tagged with mesh triangle indices,
 * point lattices and height maps, gridded points, simple triangle meshes, and points sampled from
 * analytic surfaces. Most methods follow one pattern: they set up an operation object, call run(),
 * then read the result through a property or a string-keyed indexer and cast it. The lattice
 * builders take their half-open integer ranges from GetRange. Nothing is kept between calls; each
 * method builds new objects, though MakeHole, and the Refine and ExtrudeHeight steps, change an
 * existing mesh in place.
 */
using System;
using System.Collections.Generic;

namespace Syrevex.Api.V3
{
    /// <summary>
    /// Holds only static factory methods and keeps no fields, so callers can use the methods in any
    /// order.
    /// </summary>
    public class SampleData
    {
        /// <summary>
        /// Returns start, start+step, ... while below stop, so (0, 4, 1) gives 0, 1, 2, 3 and start
        /// &gt;= stop gives an empty array; step must be positive, and every caller here passes 1.
        /// </summary>
        private static int[] GetRange(int start, int stop, int step)
        {
            List<int> tmp = new List<int>();
            for (int x = start; x < stop; x += step)
                tmp.Add(x);
            return tmp.ToArray();
        }

        /// <summary>
        /// Builds one three-point polyline and puts it in a new set; no mesh is involved, so the
        /// triangle indices are only values stored with the points.
        /// </summary>
        public static PolylineSet CreateSinglePolylineSet()
        {
            PolylineOnMesh polyline = new PolylineOnMesh();
            polyline.initialize(3);
            // if you initialize a polyline with n points, the "Pts" and "TriIndexes"
            // will have n elements.

            var points = polyline.Pts;      // XYZ position of the points
            // The points stay at x=0, y=1 and step along z by 1, from z=1 to z=3.
            points[0] = new Vector3D(0, 1, 1);
            points[1] = new Vector3D(0, 1, 2);
            points[2] = new Vector3D(0, 1, 3);

            // If you want a polyline that lies on a mesh, "TriIndexes" stores
            // the indexes of the mesh triangle that the points lie on...
            IntArray triangleIndexes = polyline.TriIndexes;
            triangleIndexes[0] = 0;
            triangleIndexes[1] = 1;
            triangleIndexes[2] = 2;

            PolylineSet set = new PolylineSet();
            set.addPolyline(polyline);
            return set;
        }
        /// <summary>
        /// Builds two three-point polylines that both start at (0,1,1), one running along z and one
        /// along y, adds both to one set, then merges them.
        /// </summary>
        public static PolylineSet CreatePolylineSet()
        {
            PolylineSet set = new PolylineSet();

            // Create Polyline 1
            PolylineOnMesh polyline1 = new PolylineOnMesh();
            polyline1.initialize(3);
            Vector3DArray _points1 = polyline1.Pts;               // XYZ position of the points
            _points1[0] = new Vector3D(0, 1, 1);
            _points1[1] = new Vector3D(0, 1, 2);
            _points1[2] = new Vector3D(0, 1, 3);

            IntArray triangleIndexes1 = polyline1.TriIndexes;     // Index of the mesh triangle that the points lie on...
            triangleIndexes1[0] = 0;
            triangleIndexes1[1] = 1;
            triangleIndexes1[2] = 2;

            // addPolyline returns an id for the polyline within this set, and the DirIndex values
            // below use that id to refer back to it.
            int id1 = set.addPolyline(polyline1);

            // Create Polyline 2
            PolylineOnMesh polyline2 = new PolylineOnMesh();
            polyline2.initialize(3);
            Vector3DArray _points2 = polyline2.Pts;               // XYZ position of the points
            _points2[0] = new Vector3D(0, 1, 1);
            _points2[1] = new Vector3D(0, 2, 1);
            _points2[2] = new Vector3D(0, 3, 1);

            IntArray triangleIndexes2 = polyline2.TriIndexes;     // Index of the mesh triangle that the points lie on...
            // These indices (3, 4, 5) follow on from the first polyline's 0, 1, 2, so each point
            // in the set has its own triangle index.
            triangleIndexes2[0] = 3;
            triangleIndexes2[1] = 4;
            triangleIndexes2[2] = 5;

            int id2 = set.addPolyline(polyline2);

            // Each DirIndex pairs a polyline id from this set with 0; the merge must come after
            // both addPolyline calls so the ids exist.
            DirIndex d1 = new DirIndex(id1, 0);
            DirIndex d2 = new DirIndex(id2, 0);

            // The two polylines share their first point, (0,1,1), which is where the merge can
            // join them.
            set.mergePolylinesCCW(d1, d2);

            return set;
        }

        /// <summary>
        /// Samples a point cover from the mesh itself, then compares those points back against the
        /// same mesh and returns the comparison result.
        /// </summary>
        public static MeshCompareInfo CreateMeshCompareInfo(Mesh mesh)
        {
            Points points = CreatePointsFromMesh(mesh);
            ComparePointsToMesh op = new ComparePointsToMesh(mesh);
            op.Pts = points;
            op.MaxDeviation = 0.01;
            op.Spacing = 0.25;
            op.ComparisonType = 0;
            op.AlgorithmType = 1;
            // All settings must be in place before run(), and ComparisonResult is read only after
            // it.
            op.run();

            return op.ComparisonResult;
        }

        /// <summary>
        /// Options and outputs go through string keys: "generateNormals" must be set before run(),
        /// and "points" is read after it and cast to Points.
        /// </summary>
        public static Points CreatePointsFromMesh(Mesh mesh)
        {
            CreatePointCover op = new CreatePointCover(mesh);
            op["generateNormals"] = true;
            op.run();
            Points comparison = (Points)op["points"];
            return comparison;
        }

        /// <summary>
        /// The bounds are inclusive, so 4 x 4 = 16 points at integer x and y from 0 to 3 with z=0,
        /// each with the matching GridIndex (i, j).
        /// </summary>
        public static GriddedPoints CreateGriddedPoints()
        {
            CreateGriddedPoints op = new CreateGriddedPoints();

            for (int i = 0; i <= 3; ++i)
            {
                for (int j = 0; j <= 3; ++j)
                {
                    op.addPoint(new Vector3D(i, j, 0), new GridIndex(i, j));
                }
            }

            op.run();
            GriddedPoints result = (GriddedPoints)op["griddedPoints"];
            return result;
        }

        /// <summary>
        /// The bounds are exclusive, so 2 x 2 = 4 points at the corners of the unit square: the
        /// smallest grid, with one cell.
        /// </summary>
        public static GriddedPoints CreateSingleQuadGriddedPoints()
        {
            CreateGriddedPoints op = new CreateGriddedPoints();

            for (int i = 0; i < 2; ++i)
            {
                for (int j = 0; j < 2; ++j)
                {
                    op.addPoint(new Vector3D(i, j, 0), new GridIndex(i, j));
                }
            }

            op.run();
            GriddedPoints result = (GriddedPoints)op["griddedPoints"];
            return result;
        }

        /// <summary>
        /// i and j run from 1 to n+1, so there are (n+1)^2 points with x and y from 1/n to (n+1)/n;
        /// the grid index is offset to (i+1, j+1). For n=2, i = 1, 2, 3 gives x = 0.5, 1.0, 1.5
        /// with grid columns 2, 3, 4.
        /// </summary>
        public static GriddedPoints CreateHeightMapOfGriddedPoints(int n, Func<double, double, double> func)
        {
            CreateGriddedPoints op = new CreateGriddedPoints();

            for (int i = 1; i <= (n + 1); ++i)
            {
                for (int j = 1; j <= (n + 1); ++j)
                {
                    // The cast makes this a floating-point division; without it, i / n would drop
                    // the fraction.
                    double ii = ((double)i) / n;
                    double jj = ((double)j) / n;
                    double kk = func(ii, jj);
                    op.addPoint(new Vector3D(ii, jj, kk), new GridIndex(i + 1, j + 1));
                }
            }

            op.run();
            GriddedPoints points = (GriddedPoints)op["griddedPoints"];
            return points;
        }

        /// <summary>
        /// Adds width * height points with spacing offset, the outer loop on x and the inner on y;
        /// width 3, height 2, offset 0.5 gives x in {0, 0.5, 1.0} and y in {0, 0.5}, which is 6
        /// points. A width or height of zero or less gives an empty set.
        /// </summary>
        public static Points CreateRectangularLatticePoints(int width, int height, double offset)
        {
            Points result = new Points();
            foreach (int e in GetRange(0, width, 1))
            {
                foreach (int f in GetRange(0, height, 1))
                {
                    result.addPoint(new Vector3D(e*offset, f*offset, 0));
                }
            }
            return result;
        }

        /// <summary>
        /// Same as the overload above, with a spacing of 1.0.
        /// </summary>
        public static Points CreateRectangularLatticePoints(int width, int height)
        {
            return CreateRectangularLatticePoints(width, height, 1.0);
        }

        /// <summary>
        /// Create points in a regular n x n square lattice on the xy-plane.
        /// </summary>
        public static Points CreateLatticePoints(int size)
        {
            Points result = new Points();
            // The stop of size + 1 includes both ends, so size 2 gives 9 points, from (0,0,0) to
            // (2,2,0).
            foreach (int e in GetRange(0, size + 1, 1))
            {
                foreach (int f in GetRange(0, size + 1, 1))
                {
                    result.addPoint(new Vector3D(e, f, 0));
                }
            }
            return result;
        }

        /// <summary>
        /// Create points in a regular n x n square lattice on the graph of z=x^2+y^2.
        /// </summary>
        public static Points CreateParabLatticePoints(int size)
        {
            // Builds the integer lattice first, then overwrites each point by index: dividing by
            // size maps x and y into [0,1], and z is set to a^2 + b^2. For size 2, the point (2,1)
            // becomes (1, 0.5, 1.25).
            Points points = CreateLatticePoints(size);
            {
                // The count is read once before the loop; the loop only replaces positions, so
                // every original point is visited exactly once.
                int count = points.numPts();
                for (int i = 0; i < count; i++)
                {
                    Vector3D loc = points.getPosition(i);
                    double a = loc.x() / size;
                    double b = loc.y() / size;
                    double c = a * a + b * b;
                    points.setPosition(i, new Vector3D(a, b, c));
                }
            }

            return points;
        }

        /// <summary>
        /// Adds (n+1)^3 integer points filling the cube [0,n]^3; n=1 gives the 8 corners of a unit
        /// cube.
        /// </summary>
        public static Points CreateVolumeLatticePoints(int n)
        {
            Points result = new Points();
            foreach (int i in GetRange(0, n + 1, 1))
            {
                foreach (int j in GetRange(0, n + 1, 1))
                {
                    foreach (int k in GetRange(0, n + 1, 1))
                    {
                    	result.addPoint(new Vector3D(i, j, k));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Adds (n+1)^2 points covering [0,1] x [0,1] with z = func(x, y); n=4 gives x and y in {0,
        /// 0.25, 0.5, 0.75, 1}. Unlike CreateHeightMapOfGriddedPoints, this starts at 0 and ends at
        /// 1.
        /// </summary>
        public static Points CreateHeightMapOfPoints(int n, Func<double, double, double> func)
        {
            Points result = new Points();
            foreach (int i in GetRange(0, n + 1, 1))
            {
                foreach (int j in GetRange(0, n + 1, 1))
                {
                    double x = ((double) i)/((double) n);
                    double y = ((double) j)/((double) n);
                    result.addPoint(new Vector3D(x, y, func(x, y)));
                }
            }
            return result;
        }

        /// <summary>
        /// Create a tetrahedron from (0,0,0), (2,0,0), (0,4,0), (0,0,6)
        /// </summary>
        public static Mesh CreateTetrahedron()
        {
            // addPoint returns each vertex's index; addTriangle takes those indices, and each of
            // the four triangles leaves out one vertex, so together they close the tetrahedron.
            CreateMesh op = new CreateMesh();
            int a0 = op.addPoint(new Vector3D(0, 0, 0));
            int a1 = op.addPoint(new Vector3D(2, 0, 0));
            int a2 = op.addPoint(new Vector3D(0, 4, 0));
            int a3 = op.addPoint(new Vector3D(0, 0, 6));
            op.addTriangle(a0, a3, a2);
            op.addTriangle(a0, a3, a1);
            op.addTriangle(a0, a2, a1);
            op.addTriangle(a3, a2, a1);

            // The mesh exists only after run(); it is then read from the "mesh" key.
            op.run();
            Mesh tetra = (Mesh)op["mesh"];
            return tetra;
        }

        /// <summary>
        /// The origin is fixed as the first vertex, the three arguments become the other vertices
        /// in order, and the face list is the same as in CreateTetrahedron.
        /// </summary>
        public static Mesh CreateTetrahedron(Vector3D xx, Vector3D yx, Vector3D zx)
        {
            CreateMesh op = new CreateMesh();

            int a0 = op.addPoint(new Vector3D(0, 0, 0));
            int a1 = op.addPoint(xx);
            int a2 = op.addPoint(yx);
            int a3 = op.addPoint(zx);
            op.addTriangle(a0, a3, a2);
            op.addTriangle(a0, a3, a1);
            op.addTriangle(a0, a2, a1);
            op.addTriangle(a3, a2, a1);
            
            op.run();
            Mesh tetra = (Mesh)op["mesh"];

            return tetra;
        }
        
        /// <summary>
        /// Refines the default tetrahedron three times with one Refine object, changing
        /// "subdivideBy" between runs (ThreeX, FourX, ThreeX). The returned mesh is the same object
        /// given to Refine, so each run's change builds on the one before.
        /// </summary>
        public static Mesh CreateRefinedTetrahedron()
        {
            Mesh tetra = CreateTetrahedron();

            Refine op = new Refine(tetra);
            op["moveVertices"] = true;
            op["fixBoundaries"] = true;
            op["subdivideBy"] = Refine.ThreeX;
            
            op.run();
            op["subdivideBy"] = Refine.FourX;
            op.run();
            op["subdivideBy"] = Refine.ThreeX;
            op.run();

            // Don't forget to pack the mesh, or else it will have lots of unused indices!
            tetra.pack();
            return tetra;
        }

        /// <summary>
        /// Create a tetrahedron from (0,0,0), (x,0,0), (0,y,0), (0,0,z)
        /// </summary>
        public static Mesh CreateTetrahedronOfSize(double x, double y, double z)
        {
            CreateMesh op = new CreateMesh();
            int a0 = op.addPoint(new Vector3D(0, 0, 0));
            int a1 = op.addPoint(new Vector3D(x, 0, 0));
            int a2 = op.addPoint(new Vector3D(0, y, 0));
            int a3 = op.addPoint(new Vector3D(0, 0, z));
            // The face list is the same as in CreateTetrahedron, so CreateTetrahedronOfSize(2, 4,
            // 6) gives the same mesh.
            op.addTriangle(a0, a3, a2);
            op.addTriangle(a0, a3, a1);
            op.addTriangle(a0, a2, a1);
            op.addTriangle(a3, a2, a1);
            
            op.run();
            Mesh tetra = (Mesh)op["mesh"];
            return tetra;
        }

        /// <summary>
        /// Builds a cube 0.01 on a side from 8 corners and 12 triangles, two per face. It then runs
        /// FourX refinement RefinementLevel times with vertices held in place, plus two more runs
        /// with vertex movement on. That makes RefinementLevel + 2 runs in all, so even 0 or a
        /// negative level still refines twice.
        /// </summary>
        public static Mesh CreateRoundedBox(int RefinementLevel)
        {
            CreateMesh op = new CreateMesh();
            int i0 = op.addPoint(new Vector3D(0, 0, 0));
            int i1 = op.addPoint(new Vector3D(0, 0.01, 0));
            int i2 = op.addPoint(new Vector3D(0.01, 0.01, 0));
            int i3 = op.addPoint(new Vector3D(0.01, 0, 0)); // 0-3 bot face

            int i4 = op.addPoint(new Vector3D(0, 0, 0.01));
            int i5 = op.addPoint(new Vector3D(0, 0.01, 0.01));
            int i6 = op.addPoint(new Vector3D(0.01, 0.01, 0.01));
            int i7 = op.addPoint(new Vector3D(0.01, 0, 0.01)); // 4-7 top face

            // The pairs of triangles in order are the faces z=0, z=0.01, x=0, y=0, y=0.01 and
            // x=0.01.
            op.addTriangle(i0, i2, i1);
            op.addTriangle(i0, i3, i2);

            op.addTriangle(i4, i5, i6);
            op.addTriangle(i4, i6, i7);

            op.addTriangle(i0, i1, i5);
            op.addTriangle(i0, i5, i4);

            op.addTriangle(i3, i0, i4);
            op.addTriangle(i3, i4, i7);

            op.addTriangle(i1, i2, i6);
            op.addTriangle(i1, i6, i5);

            op.addTriangle(i2, i3, i7);
            op.addTriangle(i2, i7, i6);

            op.run();

            Mesh result = (Mesh)op["mesh"];
            Refine refine = new Refine(result);
            refine["moveVertices"] = false;
            refine["fixBoundaries"] = true;
            refine["subdivideBy"] = Refine.FourX;
            for (int i = 0; i < RefinementLevel; ++i)
            {
                refine.run();
            }
            // Vertex movement is switched on only for these last two runs; the earlier runs above
            // only subdivide.
            refine["moveVertices"] = true;
            refine.run();
            refine.run();

            // Compacts the mesh after refinement, as in CreateRefinedTetrahedron.
            result.pack();
            return result;
        }

        /// <summary>
        /// Create a mesh with one triangle with vertices (0,0,0), (1,0,0), and (0,1,0).
        /// </summary>
        public static Mesh CreateOneTriangleMesh()
        {
            // Builds the smallest mesh with a face: three vertices and one triangle.
            CreateMesh op = new CreateMesh();
            int a0 = op.addPoint(new Vector3D(0, 0, 0));
            int a1 = op.addPoint(new Vector3D(1, 0, 0));
            int a2 = op.addPoint(new Vector3D(0, 1, 0));
            op.addTriangle(a0, a1, a2);

            op.run();
            Mesh triangle = (Mesh)op["mesh"];
            return triangle;
        }

        /// <summary>
        /// Builds a mesh with a single vertex and no triangles.
        /// </summary>
        public static Mesh CreateOnePointMesh()
        {
            CreateMesh op = new CreateMesh();
            op.addPoint(new Vector3D(0, 0, 0));
            op.run();
            Mesh onePoint = (Mesh)op["mesh"];
            return onePoint;
        }

        /// <summary>
        /// Builds two triangles that share the edge b-d, then stores each vertex index and triangle
        /// index on the mesh under keys "a"-"d", "f1" and "f2", so callers can find them by name.
        /// </summary>
        public static Mesh CreateSimpleMesh()
        {
            CreateMesh op = new CreateMesh();

            int a = op.addPoint(new Vector3D(0, 0, 0));
            int b = op.addPoint(new Vector3D(1, 0, 0));
            int c = op.addPoint(new Vector3D(2, 0, 0));
            int d = op.addPoint(new Vector3D(0, 1, 0));
            int f1 = op.addTriangle(a, b, d);
            int f2 = op.addTriangle(b, c, d);

            op.run();
            Mesh m = (Mesh)op["mesh"];
            // Warnings are turned off before the new keys are assigned below.
            m.setWarnAboutPropertyNotExisting(false);
            m["a"] = a;
            m["b"] = b;
            m["c"] = c;
            m["d"] = d;
            m["f1"] = f1;
            m["f2"] = f2;

            return m;
        }

        /// <summary>
        /// Create a mesh from (0,0,0), (1,0,0), (1,1,0), (0,1,0)
        /// </summary>
        public static Mesh CreateTestMesh()
        {
            // Builds the unit square from two triangles split along the diagonal from vertex 0 to
            // vertex 2. The triangles use the literal indices 0-3, matching the order in which the
            // points were added, instead of the values addPoint returns.
            CreateMesh op = new CreateMesh();
            op.addPoint(new Vector3D(0, 0, 0));
            op.addPoint(new Vector3D(1, 0, 0));
            op.addPoint(new Vector3D(1, 1, 0));
            op.addPoint(new Vector3D(0, 1, 0));

            op.addTriangle(0, 1, 2);
            op.addTriangle(0, 2, 3);

            op.run();
            Mesh m = (Mesh)op["mesh"];
            return m;
        }

        /// <summary>
        /// Samples 2000 points with normals and no normal noise from a sphere of the given center
        /// and radius.
        /// </summary>
        public static Points CreateSphericalPoints(double radius, Vector3D position)
        {
            Sphere surface = new Sphere();
            surface.Center = position;
            surface.Radius = radius;
            CreatePointSelectionFromSurface op = new CreatePointSelectionFromSurface();
            op.NormalNoise = 0;
            op.Normal = true;
            op.NumberOfSamples = 2000;
            op.Surface = surface;
            op.run();
            Points result = op.Points;
            return result;
        }

        /// <summary>
        /// The cylinder axis is vertical through center's x and y, running from heightMin to
        /// heightMax; center's z is not used. The radius is half the diameter, so diameter 2 gives
        /// radius 1.
        /// </summary>
        public static Points CreateCylindricalPoints(double diameter, Vector3D center,
            double heightMin, double heightMax)
        {
            Cylinder surface = new Cylinder();
            Vector3D min = new Vector3D();
            Vector3D max = new Vector3D();

            min.set(center.x(), center.y(), heightMin);
            max.set(center.x(), center.y(), heightMax);

            surface.initialize(min, max, (double)diameter * 0.5);
            CreatePointSelectionFromSurface op = new CreatePointSelectionFromSurface();
            op.NormalNoise = 0;
            op.Normal = true;
            op.NumberOfSamples = 2000;
            op.Surface = surface;
            op.run();
            Points result = op.Points;
            return result;
        }

        /// <summary>
        /// Samples 200 points with normals from a cone set up with fixed vectors and a height range
        /// of 0 to 5.
        /// </summary>
        public static Points CreateConicalPoints()
        {
            Vector3D axis = new Vector3D(0, 0, 0);
            Vector3D normal = new Vector3D(0, 0, 1);
            Vector3D origin = new Vector3D(0, 1, 0);
            double minH = 0;
            double maxH = 5;
            Cone surface = new Cone();
            surface.initialize(axis, normal, minH, maxH, origin);
            CreatePointSelectionFromSurface op = new CreatePointSelectionFromSurface();
            op.NormalNoise = 0;
            op.Normal = true;
            op.NumberOfSamples = 200;
            op.Surface = surface;
            op.run();
            Points result = op.Points;
            return result;
        }

        /// <summary>
        /// Returns the surface object itself rather than sampled points; its axis runs along z from
        /// -0.5 to 1.0.
        /// </summary>
        public static Cylinder CreateCylinder()
        {
            Cylinder cylinder = new Cylinder();
            Vector3D min = new Vector3D(0.0, 0.0, -0.5);
            Vector3D max = new Vector3D(0.0, 0.0, 1.0);
            cylinder.initialize(min, max, 1, 1);
            return cylinder;
        }

        /// <summary>
        /// The plane passes through the origin with normal +z and a second vector along +x, and
        /// both ranges are -0.5 to 0.5; 2000 points are sampled from it.
        /// </summary>
        public static Points CreatePlanarPoints()
        {
            Plane surface = new Plane();
            surface.initialize(new Vector3D(0, 0, 0), new Vector3D(0, 0, 1), new Vector3D(1, 0, 0), new Vector2D(-0.5, 0.5), new Vector2D(-0.5, 0.5));
            CreatePointSelectionFromSurface op = new CreatePointSelectionFromSurface();
            op.NormalNoise = 0;
            op.Normal = true;
            op.NumberOfSamples = 2000;
            op.Surface = surface;
            op.run();
            Points result = op.Points;
            return result;
        }

        /// <summary>
        /// Creates a planar point selection with a hole in it.
        /// </summary>
        public static PointSelection CreateHolePointSelection()
        {
            // Selects every planar point, finds those within 0.25 of the origin, and removes them
            // from the underlying Points. The returned selection is the first one, over points
            // that now have a disk-shaped hole.
            PointSelection sel = new PointSelection(CreatePlanarPoints());
            sel.selectAll();

            SelectPointsByDistance op = new SelectPointsByDistance((Points) sel["points"]);
            op["center"] = new Vector3D(0, 0, 0);
            op["radius"] = 0.25;
            op.run();
            PointSelection ps = (PointSelection) op["selection"];
            
            ((Points) sel["points"]).removeSelection(ps);
            return sel;
        }

        /// <summary>
        /// Puts an apex at z=-1 and 8 rim points on the unit circle at z=0, spaced 45 degrees
        /// apart. Each triangle joins the previous rim point, the apex and the current rim point.
        /// The rim is left open, with no cap, and the mesh is named "Cone".
        /// </summary>
        public static Mesh CreateConicalMesh()
        {
            CreateMesh op = new CreateMesh();
            int apex = op.addPoint(new Vector3D(0, 0, -1));
            List<int> ind = new List<int>();
            for (int i = 0; i < 8; ++i)
            {
                double angle = i * Math.PI / 4;
                double x1 = Math.Cos(angle);
                double y1 = Math.Sin(angle);
                double z1 = 0;
                ind.Add(op.addPoint(new Vector3D(x1, y1, z1)));
            }
            List<int> indd = new List<int>();
            int NumPts = 8;
            for (int i = 0; i < 8; ++i)
            {
                // Wraps the first triangle back to the last rim point: i=0 gives h = -1 + 8 = 7,
                // and i=3 gives h=2.
                int h = (i - 1 < 0) ? (i - 1 + NumPts) : (i - 1);
                indd.Add(op.addTriangle(ind[h], apex, ind[i]));
            }
            op.run();
            
            Mesh cone = (Mesh) op["mesh"];
            cone["name"] = "Cone";
            return cone;
        }

        /// <summary>
        /// Deletes the triangle at index from m in place, selecting only that one triangle.
        /// </summary>
        public static void MakeHole(int index, Mesh m)
        {
            TriangleSelection selection = new TriangleSelection(m);
            selection.setSelected(index, true);
            DeleteTriangles op = new DeleteTriangles(m);
            op.Selection = selection;
            op.run();
        }

        /// <summary>
        /// Same open cone as CreateConicalMesh, except the wrap is written as i==0 ? 7 and the
        /// result comes from op.Msh with no name set.
        /// </summary>
        public static Mesh CreateOpenCone()
        {
            CreateMesh op = new CreateMesh();
            int apex = op.addPoint(new Vector3D(0, 0, -1));
            List<int> ind = new List<int>();
            for (int i = 0; i < 8; i++)
            {
                double angle = i * Math.PI / 4;
                double x1 = Math.Cos(angle);
                double y1 = Math.Sin(angle);
                double z1 = 0;
                ind.Add(op.addPoint(new Vector3D(x1, y1, z1)));
            }
            List<int> indd = new List<int>();
            for (int i = 0; i < 8; i++)
            {
                int h = (i == 0) ? 7 : (i - 1);
                indd.Add(op.addTriangle(ind[h], apex, ind[i]));
            }
            op.run();
            return op.Msh;
        }

        /// <summary>
        /// Hands a refined tetrahedron out through m, and returns a set with one four-point
        /// polyline along the x axis from 0 to 3, tagged with triangle indices 1 to 4. The set
        /// holds no reference to m.
        /// </summary>
        public static PolylineSet CreateSimplePolylineSet(out Mesh m)
        {
            m = CreateRefinedTetrahedron();
            PolylineOnMesh p = new PolylineOnMesh();
            p.initialize(4);

            p.Pts[0] = new Vector3D(0, 0, 0);
            p.TriIndexes[0] = 1;

            p.Pts[1] = new Vector3D(1, 0, 0);
            p.TriIndexes[1] = 2;

            p.Pts[2] = new Vector3D(2, 0, 0);
            p.TriIndexes[2] = 3;

            p.Pts[3] = new Vector3D(3, 0, 0);
            p.TriIndexes[3] = 4;

            PolylineSet ps = new PolylineSet();
            ps.addPolyline(p);
            return ps;
        }

        /// <summary>
        /// Splits a width x height rectangle into ix by iy cells, each made of two triangles split
        /// along the diagonal from (x1,y1) to (x2,y2). Because ix and iy are doubles, j / iy and i
        /// / ix are floating-point divisions; width 2 with ix 2 gives cells spanning x 0-1 and 1-2.
        /// </summary>
        public static Mesh CreateRectangle(double width, double height, double ix, double iy)
        {
           CreateMesh op = new CreateMesh();
           // Each cell adds all four of its own corners, so neighboring cells add the same
           // coordinates more than once; vertex merging within 1e-6 is turned on before any point
           // is added.
           op.MergeVertices = true;
           op.MergeRadius = 0.000001;
            for (int j = 0; j < iy; j++)
            {
                double y1 = j / iy * height;
                double y2 = (j + 1) / iy * height;
                for (int i = 0; i < ix; ++i)
                {
                    double x1 = (i / ix) * width;
                    double x2 = ((i + 1) / ix) * width;
                    int i0 = op.addPoint(new Vector3D(x1, y1, 0));
                    int i1 = op.addPoint(new Vector3D(x1, y2, 0));
                    int i2 = op.addPoint(new Vector3D(x2, y1, 0));
                    int i3 = op.addPoint(new Vector3D(x2, y2, 0));
                    op.addTriangle(i0, i1, i3);
                    op.addTriangle(i0, i3, i2);
                }
            }
            op.run();            
            return op.Msh;
        }

        /// <summary>
        /// Meshes a flat plane at the bounds' minimum corner with normal +z, spanning the bounds'
        /// width along u and height along v, with edges no longer than maxEdgeLength. Its boundary
        /// edges are then extruded along +z by the bounds' depth, with the extrusion closed.
        /// </summary>
        public static Mesh CreateBox(GeoBounds bounds, double maxEdgeLength)
        {
            Plane surface = new Plane();
            Vector3D normal = new Vector3D(0, 0, 1);
            Vector3D origin = bounds.getMin();
            Vector3D tmp = new Vector3D(1, 0, 0);
            surface.initialize(origin, normal, tmp);
            surface.URange = new Vector2D(0, bounds.width());
            surface.VRange = new Vector2D(0, bounds.height());

            CreateMeshFromSurface op = new CreateMeshFromSurface();
            op.Surface = surface;
            op.MaxEdgeLength = maxEdgeLength;
            op.run();
            Mesh m = op.Msh;
            EdgeSelection boundary = new EdgeSelection(m);
            // The boundary must be marked on the finished flat mesh; its first edge is what the
            // extrusion starts from below.
            boundary.markBoundary(true);

            ExtrudeHeight eh = new ExtrudeHeight(m);
            eh.Height = bounds.depth();
            eh.Direction = new Vector3D(0, 0, 1);
            eh.CloseExtrusion = true;

            // The extrusion acts on m, the same mesh this method returns.
            eh.run(boundary.first());

            return m;
        }

        /// <summary>
        /// Builds the same 0.01 cube as CreateRoundedBox and runs FourX refinement refinementLevel
        /// times with vertices held in place, but without the final vertex-moving runs. A level of
        /// 0 returns the plain 12-triangle cube.
        /// </summary>
        public static Mesh CreateBox(int refinementLevel)
        {
            CreateMesh op = new CreateMesh();
            int i0 = op.addPoint(new Vector3D(0, 0, 0));
            int i1 = op.addPoint(new Vector3D(0, 0.01, 0));
            int i2 = op.addPoint(new Vector3D(0.01, 0.01, 0));
            int i3 = op.addPoint(new Vector3D(0.01, 0, 0)); // 0-3 bot face

            int i4 = op.addPoint(new Vector3D(0, 0, 0.01));
            int i5 = op.addPoint(new Vector3D(0, 0.01, 0.01));
            int i6 = op.addPoint(new Vector3D(0.01, 0.01, 0.01));
            int i7 = op.addPoint(new Vector3D(0.01, 0, 0.01)); // 4-7 top face

            op.addTriangle(i0, i2, i1);
            op.addTriangle(i0, i3, i2);

            op.addTriangle(i4, i5, i6);
            op.addTriangle(i4, i6, i7);

            op.addTriangle(i0, i1, i5);
            op.addTriangle(i0, i5, i4);

            op.addTriangle(i3, i0, i4);
            op.addTriangle(i3, i4, i7);

            op.addTriangle(i1, i2, i6);
            op.addTriangle(i1, i6, i5);

            op.addTriangle(i2, i3, i7);
            op.addTriangle(i2, i7, i6);

            op.run();

            Mesh result = op.Msh;
            Refine refine = new Refine(result);
            refine.MoveVertices = false;
            refine.FixBoundaries = true;
            refine.SubdivideBy = Refine.FourX;
            for (int i = 0; i < refinementLevel; ++i)
            {
                refine.run();
            }

            result.pack();
            return result;
        }
    }
}
