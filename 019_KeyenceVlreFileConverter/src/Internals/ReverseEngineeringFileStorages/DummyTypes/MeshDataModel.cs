using System;
using System.Collections.Generic;
using System.Linq;
using Keyence.VlreFileConverter.Internals.ReverseEngineeringFileStorages.SimpleTypes;
using Keyence.VlreFileConverter.Internals.StlFileIOLib.DataTypes;
using Keyence.VlreFileConverter.Internals.TypeMarkedSerializations;

namespace Keyence.VlreFileConverter.Internals.ReverseEngineeringFileStorages.DummyTypes;

/// <summary>
/// A triangle mesh: members "Vertices" (object[] of Vector3D positions) and "Indices" (int[],
/// three a triangle). The proxy GUID is this build's own: no .vlre specification or sample was
/// available.
/// </summary>
internal sealed class MeshDataModel
{
    private MeshDataModel(Vertex[] vertices, uint[] indices)
    {
        Vertices = vertices;
        Indices = indices;
    }

    public Vertex[] Vertices { get; }

    public uint[] Indices { get; }

    [SerializationProxy("32790882-0F6F-4F42-9927-E1C0FD410E4D")]
    private sealed class Proxy : ISerializationProxy
    {
        public object Deserialize(IDictionary<string, object> dictionary)
        {
            var vertices = ((object[])dictionary["Vertices"])
                .Cast<Vector3D>()
                .Select(p => new Vertex(new Vector3F((float)p.X, (float)p.Y, (float)p.Z)))
                .ToArray();
            var indices = Array.ConvertAll((int[])dictionary["Indices"], i => (uint)i);
            return new MeshDataModel(vertices, indices);
        }
    }
}
