/*
 * Converts a .vlre file into an STL mesh file and a STEP file. The file is loaded once; its
 * indexed triangles are written as an ASCII STL, and its stored STEP bytes are copied out
 * unchanged. An empty output path, or empty data, skips that output. Failures are written to Trace
 * and not passed to the caller. A failed load skips both outputs, while a failed STL write still
 * lets the STEP write run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Keyence.VlreFileConverter.Internals.KeyValueStorages;
using Keyence.VlreFileConverter.Internals.ReverseEngineeringFileStorages;
using Keyence.VlreFileConverter.Internals.ReverseEngineeringFileStorages.DummyTypes;
using Keyence.VlreFileConverter.Internals.ReverseEngineeringFileStorages.SimpleTypes;
using Keyence.VlreFileConverter.Internals.StlFileIOLib.DataTypes;
using Keyence.VlreFileConverter.Internals.StlFileIOLib.Exporter;
using Keyence.VlreFileConverter.Internals.TypeMarkedSerializations;
using Trace = System.Diagnostics.Trace;


namespace Keyence.VlreFileConverter;

/// <summary>
/// .vlreファイルからデータを取得する
/// </summary>
public class VlreFileConverter
{
    public static void Convert(string vlreFile, string stlFile, string stepFile)
    {
        try
        {
            var vlreFileData = VlreFileLoader.LoadFile(vlreFile);
            WriteStlFile(stlFile, vlreFileData.Indices, vlreFileData.Vertices);
            WriteBooleanStepFile(stepFile, vlreFileData.BooleanStepFile);
        }
        catch (Exception e)
        {
            Trace.WriteLine("failed load file : " + e.Message);
        }
    }

    // Stlファイルを書き出す。
    private static void WriteStlFile(
        string outputFilePath,
        IReadOnlyList<uint> indices,
        IReadOnlyList<Vertex> vertices)
    {
        if (string.IsNullOrEmpty(outputFilePath))
        {
            return;
        }

        // The loader substitutes empty arrays for missing mesh data, so these two count checks are
        // how a file without a mesh is skipped.
        if (indices.Count == 0)
        {
            return;
        }

        if (vertices.Count == 0)
        {
            return;
        }

        try
        {
            WriteStlFileInternal(outputFilePath, indices, vertices);
        }
        catch (Exception e)
        {
            Trace.WriteLine("failed export MeshData : " + e.Message);
        }
    }

    private static void WriteStlFileInternal(string outputFilePath, IReadOnlyList<uint> indices, IReadOnlyList<Vertex> vertices)
    {
        // Integer division drops any trailing one or two indices: with 7 indices, 2 triangles are
        // built from indices 0 to 5. An index past the vertex array throws here, before the
        // exporter runs, so no file is written and the caller logs the error.
        var numTriangles = indices.Count / 3;
        var triangles = new List<StlTriangle>(numTriangles);
        for (var triIndex = 0; triIndex < numTriangles; triIndex++)
        {
            var i = triIndex * 3;
            var v1 = vertices[(int)indices[i]];
            var v2 = vertices[(int)indices[i + 1]];
            var v3 = vertices[(int)indices[i + 2]];
            triangles.Add(CreateTriangle(v1.Position, v2.Position, v3.Position));
        }

        var exporter = new StlFileExporter();
        // The ASCII format is always used, and CancellationToken.None means this export cannot be
        // cancelled.
        exporter.Export(outputFilePath, triangles, StlFileFormat.Ascii, CancellationToken.None);
    }

    private static StlTriangle CreateTriangle(Vector3F v1, Vector3F v2, Vector3F v3)
    {
        var p1 = ConvertToStlVector(v1);
        var p2 = ConvertToStlVector(v2);
        var p3 = ConvertToStlVector(v3);
        // Only vertex positions are used. The facet normal is derived from the two edges that
        // leave p1, so it depends on the order of the vertices in the index buffer.
        var normal = StlVector.Cross(p2 - p1, p3 - p1).Normalize();
        return new StlTriangle(p1, p2, p3, normal);
    }

    private static StlVector ConvertToStlVector(Vector3F v)
    {
        return new StlVector(v.X, v.Y, v.Z);
    }

    // STEPファイルを書き出す。
    // Boolean結果を取得したデータのみ、書き出される。
    private static void WriteBooleanStepFile(string outputFilePath, byte[] booleanStepFileBinary)
    {
        if (string.IsNullOrEmpty(outputFilePath))
        {
            return;
        }

        // The loader returns an empty array when no STEP data is stored, so no STEP file is
        // created for such input.
        if (booleanStepFileBinary.Length == 0)
        {
            return;
        }

        try
        {
            WriteBooleanStepFileInternal(outputFilePath, booleanStepFileBinary);
        }
        catch (Exception e)
        {
            Trace.WriteLine("failed export BooleanStep : " + e.Message);
        }
    }

    private static void WriteBooleanStepFileInternal(string outputFilePath, byte[] booleanStepFileBinary)
    {
        // FileMode.Create overwrites an existing file at the path, truncating it first.
        using (var stream = new FileStream(outputFilePath, FileMode.Create))
        {
            stream.Write(booleanStepFileBinary, 0, booleanStepFileBinary.Length);
        }
    }
}
