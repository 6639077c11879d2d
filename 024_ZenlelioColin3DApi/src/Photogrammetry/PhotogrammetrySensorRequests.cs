/*
 * Declares photogrammetry requests to export selected images to a directory, to export a
 * measurement to separate camera and object point files, and to import images from file paths with
 * optional marker detection.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Photogrammetry
{
    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class PhotogrammetryExportImagesRequest : OperationRequest
    {
        [DataMember]
        public string DirectoryPath { get; set; }

        /// <summary>
        /// These descriptors pick the images to export, and null or empty arrays are serialized as
        /// given.
        /// </summary>
        [DataMember]
        public Descriptor[] ImageDescriptors { get; set; }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class PhotogrammetryExportMeasurementRequest : OperationRequest
    {
        [DataMember]
        public string CameraFilePath { get; set; }

        [DataMember]
        public Descriptor MeasurementDescriptor { get; set; }

        [DataMember]
        public string ObjectPointsFilePath { get; set; }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class PhotogrammetryImportImagesRequest : OperationRequest
    {
        /// <summary>
        /// The paths go through unchecked, and both an empty array and null serialize.
        /// </summary>
        [DataMember]
        public string[] FilePaths { get; set; }

        [DataMember]
        public bool DetectMarkers { get; set; }
    }
}
