using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Keyence.VlreFileConverter.Internals.ReverseEngineeringFileStorages.SimpleTypes;
using Keyence.VlreFileConverter.Internals.TypeMarkedSerializations;

namespace Keyence.VlreFileConverter.Tests;

/// <summary>
/// Writes .vlre test inputs (DataContract XML of type-marked objects) into a temporary folder.
/// </summary>
internal sealed class VlreFiles : IDisposable
{
    public const string StorageGuid = "0BD9C84B-171E-4D56-9D95-B341A7134D2F";
    public const string KeyValueStorageGuid = "E18E26CC-56DD-4E04-B984-95263D8B61CC";
    public const string ThreeDModelMeshGuid = "75689636-61A8-4797-8973-5471ACB19730";
    public const string MeshDataModelGuid = "32790882-0F6F-4F42-9927-E1C0FD410E4D";
    public const string MeshKey = "B9E5CEF7-95EF-49CB-8181-812F907B6B18";
    public const string StepKey = "6C39E2DB-B9B2-40D3-A9C1-DE0A717604F4";

    public static readonly byte[] Step = System.Text.Encoding.ASCII.GetBytes("ISO-10303-21;\nEND-ISO-10303-21;\n")
        .Concat(new byte[] { 0, 0xFF }).ToArray();

    public string Dir { get; } = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

    public VlreFiles()
    {
        Directory.CreateDirectory(Dir);
    }

    public void Dispose()
    {
        Directory.Delete(Dir, true);
    }

    public static object Marked(string typeGuid, params (string Key, object Value)[] members)
    {
        return new DeserializerSpecifiedObject(typeGuid, members.ToDictionary(m => m.Key, m => m.Value));
    }

    /// <summary>
    /// Two triangles: normals (0,0,1) and (0,1,0).
    /// </summary>
    public static object Mesh()
    {
        var positions = new object[] { V(0, 0, 0), V(2, 0, 0), V(0, 2, 0), V(0, 0, 2) };
        return Marked(ThreeDModelMeshGuid,
                      ("MeshDataModel", Marked(MeshDataModelGuid, ("Vertices", positions), ("Indices", new[] { 0, 1, 2, 0, 3, 1 }))));
    }

    public string WriteProject(string name, params (string Key, object Value)[] entries)
    {
        return Write(name, Marked(StorageGuid, ("Storage", Marked(KeyValueStorageGuid, entries))));
    }

    public string Write(string name, object root)
    {
        var path = Path.Combine(Dir, name);
        var serializer = new DataContractSerializer(typeof(DeserializerSpecifiedObject), new DataContractSerializerSettings
        {
            PreserveObjectReferences = true,
            KnownTypes = new[] { typeof(DeserializerSpecifiedObject), typeof(object[]), typeof(int[]), typeof(Vector3D) },
        });
        using (var stream = File.Create(path))
        {
            serializer.WriteObject(stream, root);
        }

        return path;
    }

    private static Vector3D V(double x, double y, double z)
    {
        return new Vector3D { X = x, Y = y, Z = z };
    }
}
