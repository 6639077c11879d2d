using System;
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Base
{
    /// <summary>
    /// Creates a mesh from a point cloud.
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class CreateMeshRequest : OperationRequest
    {
        /// <summary>
        /// The array may list several point clouds; none of the shown code checks it for null or
        /// empty.
        /// </summary>
        [DataMember]
        public Descriptor[] SourceDescriptors { get; set; }
        /// <summary>
        /// Without an explicit value, the enum's default (zero) member is what the data contract
        /// serializer sends.
        /// </summary>
        [DataMember]
        public MeshOptimizationMode OptimizationMode { get; set; }
    }

    /// <summary>
    /// Decimates a Mesh
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class DecimateMeshRequest : OperationRequest
    {
        /// <summary>
        /// This holds the meshes to decimate. The class has no separate source field, so this array
        /// names both the input and the output.
        /// </summary>
        [DataMember]
        public Descriptor[] ResultMeshDescriptors { get; set; }
        /// <summary>
        /// This is a double, so leaving it unset sends 0.0 on the wire, not an absent value.
        /// </summary>
        [DataMember]
        public double MaxEdgeLength { get; set; }
        /// <summary>
        /// An unset value sends 0.0. No range is enforced here, so a negative value reaches the
        /// service unchanged.
        /// </summary>
        [DataMember]
        public double MaxError { get; set; }
        /// <summary>
        /// Because this is an int, zero is sent when the caller leaves it unset.
        /// </summary>
        [DataMember]
        public int MinNumberOfTriangles { get; set; }
    }

    /// <summary>
    /// Export tie points
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class ExportTiePointsRequest : OperationRequest
    {
        /// <summary>
        /// The path is sent as given. Whether it is resolved on the service's machine is not
        /// decided in this type.
        /// </summary>
        [DataMember]
        public string FilePath { get; set; }
        /// <summary>
        /// These are the objects whose tie points are written to the file.
        /// </summary>
        [DataMember]
        public Descriptor[] SourceDescriptors { get; set; }
    }

    /// <summary>
    /// Export data
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class ExportRequest : OperationRequest
    {
        /// <summary>
        /// The target file path. Note that this type, unlike ImportRequest, accepts only one path.
        /// </summary>
        [DataMember]
        public string FilePath { get; set; }
        /// <summary>
        /// These descriptors choose which data is exported.
        /// </summary>
        [DataMember]
        public Descriptor[] SourceDescriptors { get; set; }
    }

    /// <summary>
    /// Import data request.
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class ImportRequest : OperationRequest
    {
        /// <summary>
        /// Gets or sets the destination where a list of descriptors is stored where they can be used in the further process.
        /// </summary>
        [DataMember]
        public ImportDestination Destination { get; set; }

        /// <summary>
        /// Gets or sets the file paths.
        /// </summary>
        [DataMember]
        public string[] FilePaths { get; set; }

        /// <summary>
        /// Gets or sets the first id for coded markers (optional).
        /// </summary>
        [DataMember]
        public int FirstCodedMarkersId { get; set; }

        /// <summary>
        /// Gets or sets the last id for coded markers (optional).
        /// </summary>
        [DataMember]
        public int LastCodedMarkersId { get; set; }
    }

    /// <summary>
    /// Merge reference points request, send if you want to merge reference points with respect to given settings
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class MergeReferencePointsRequest : OperationRequest
    {
    }

    /// <summary>
    /// Match measurements to tie points request, send if you want to match
    /// the measurements to the tie points in the 3d working area.
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    [Obsolete("Use MatchPointsToPointsRequest instead.")]
    public class MatchMeasurementsToTiePointsRequest : MatchRequest
    {
        /// <summary>
        /// Unset, this sends a tolerance of 0.0. MatchRequest supplies the source and destination
        /// arrays.
        /// </summary>
        [DataMember]
        public double Tolerance { get; set; }
    }

    /// <summary>
    /// Base class for match requests
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class MatchRequest : OperationRequest
    {
        /// <summary>
        /// Gets or sets the destination descriptors.
        /// </summary>
        [DataMember]
        public Descriptor[] DestinationDescriptors { get; set; }

        /// <summary>
        /// Gets or sets the source descriptors.
        /// </summary>
        [DataMember]
        public Descriptor[] SourceDescriptors { get; set; }
    }

    /// <summary>
    /// Match measurements to reference points request, send if you want to match
    /// the measurements to the reference points in the 3d working area.
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    [Obsolete("Use MatchPointsToPointsRequest instead.")]
    public class MatchMeasurementsToReferencePointsRequest : MatchRequest
    {
        /// <summary>
        /// Unset, this sends 0.0. Its meaning relative to Tolerance is set by the service.
        /// </summary>
        [DataMember]
        public double SearchDistance { get; set; }

        /// <summary>
        /// This has the same wire name as MatchMeasurementsToTiePointsRequest.Tolerance, but the
        /// two classes are separate contracts.
        /// </summary>
        [DataMember]
        public double Tolerance { get; set; }
    }

    /// <summary>
    /// Mirror all the reference data according to the passed plane
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class MirrorReferenceDataRequest : OperationRequest
    {
        /// <summary>
        /// When true, the source data is removed after mirroring, so only the mirrored copy is
        /// kept.
        /// </summary>
        [DataMember]
        public bool DeleteOriginal { get; set; }

        /// <summary>
        /// Plane is a reference-typed member, so a caller can send null. This class does not check
        /// for it.
        /// </summary>
        [DataMember]
        public Plane Plane { get; set; }

        /// <summary>
        /// These descriptors restrict which reference data is mirrored.
        /// </summary>
        [DataMember]
        public Descriptor[] SourceDescriptors { get; set; }
    }

    /// <summary>
    /// Process markers request
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class ProcessMarkersRequest : OperationRequest
    {
        /// <summary>
        /// Gets or sets the result mesh descriptors.
        /// </summary>
        [DataMember]
        public Descriptor[] ResultMeshDescriptors { get; set; }

        /// <summary>
        /// Its default of false is what gets sent when the caller leaves this unset.
        /// </summary>
        [DataMember]
        public bool FillMarkers { get; set; }
    }

    /// <summary>
    /// Remesh mesh request, send if you want to remesh a mesh with respect to given settings
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class RemeshMeshRequest : OperationRequest
    {
        /// <summary>
        /// These meshes serve as the target of the remesh. There are no other settings, so any
        /// parameters come from the service side.
        /// </summary>
        [DataMember]
        public Descriptor[] ResultMeshDescriptors { get; set; }
    }

    /// <summary>
    /// Save project request
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class SaveProjectRequest : OperationRequest
    {
        /// <summary>
        /// The project file to write. Both String and string map to System.String.
        /// </summary>
        [DataMember]
        public String FilePath { get; set; }
    }

    /// <summary>
    /// Surface comparison
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.example/colin3D/Api/2014/07")]
    public class SurfaceComparisonRequest : OperationRequest
    {
        /// <summary>
        /// Gets or sets the workpiece descriptors.
        /// </summary>
        [DataMember]
        public Descriptor[] WorkpieceDescriptors { get; set; }

        /// <summary>
        /// Gets or sets the result mesh descriptors.
        /// </summary>
        [DataMember]
        public Descriptor[] ResultMeshDescriptors { get; set; }

        /// <summary>
        /// Its default is the enum member with value zero.
        /// </summary>
        [DataMember]
        public SurfaceComparisonColorSchema ColorSchema { get; set; }

        /// <summary>
        /// When true, the lower and upper tolerances are presumably tied together. That rule is not
        /// applied in this type, so both values are still sent as given.
        /// </summary>
        [DataMember]
        public bool LinkTolerances { get; set; }

        /// <summary>
        /// Nothing here checks that this is at or below UpperTolerance.
        /// </summary>
        [DataMember]
        public double LowerTolerance { get; set; }

        /// <summary>
        /// SurfaceProfile is a reference type, so it may arrive null when unset.
        /// </summary>
        [DataMember]
        public SurfaceProfileDescriptor SurfaceProfile { get; set; }

        /// <summary>
        /// This is sent independently of LowerTolerance. The ordering is not validated here.
        /// </summary>
        [DataMember]
        public double UpperTolerance { get; set; }

        /// <summary>
        /// Nothing in this type ties the warning-region bounds to each other or to the tolerances.
        /// </summary>
        [DataMember]
        public double WarningRegionBegin { get; set; }

        /// <summary>
        /// With no ordering check, this value may be below WarningRegionBegin.
        /// </summary>
        [DataMember]
        public double WarningRegionEnd { get; set; }
    }
}
