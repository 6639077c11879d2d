using System.Collections.Generic;
using Keyence.VlreFileConverter.Internals.TypeMarkedSerializations;

namespace Keyence.VlreFileConverter.Internals.ReverseEngineeringFileStorages.DummyTypes;

/// <summary>
/// The part of a project's 3D model mesh that the converter reads: its member "MeshDataModel".
/// The proxy GUID is this build's own: no .vlre specification or sample was available.
/// </summary>
internal sealed class ThreeDModelMesh
{
    private ThreeDModelMesh(MeshDataModel meshDataModel)
    {
        MeshDataModel = meshDataModel;
    }

    public MeshDataModel MeshDataModel { get; }

    [SerializationProxy("75689636-61A8-4797-8973-5471ACB19730")]
    private sealed class Proxy : ISerializationProxy
    {
        public object Deserialize(IDictionary<string, object> dictionary)
        {
            return new ThreeDModelMesh(dictionary["MeshDataModel"] as MeshDataModel);
        }
    }
}
