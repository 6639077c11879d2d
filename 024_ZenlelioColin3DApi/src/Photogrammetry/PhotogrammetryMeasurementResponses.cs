/*
 * Declares the photogrammetry responses. The two export responses carry only base members, the
 * image import response carries image descriptors, and the measurement response carries image,
 * measurement and reference point descriptors. The export responses have explicit constructors,
 * and the other two use the implicit one.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Photogrammetry
{
    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class PhotogrammetryExportImagesResponse : OperationResponse
    {
        public PhotogrammetryExportImagesResponse() : base()
        {
        }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class PhotogrammetryExportMeasurementResponse : OperationResponse
    {
        public PhotogrammetryExportMeasurementResponse() : base()
        {
        }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class PhotogrammetryImportImagesResponse : OperationResponse
    {
        [DataMember]
        public Descriptor[] ImageDescriptors { get; set; }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class PhotogrammetryMeasurementResponse : OperationResponse
    {
        /// <summary>
        /// Each element is typed as the base Descriptor and round-trips as a derived type only if
        /// the serializer knows that type.
        /// </summary>
        [DataMember]
        public Descriptor[] ImageDescriptors { get; set; }

        [DataMember]
        public Descriptor MeasurementDescriptor { get; set; }

        /// <summary>
        /// This is typed as a plain Descriptor, unlike the ReferencePointsDescriptor type that the
        /// sensor 3D requests use.
        /// </summary>
        [DataMember]
        public Descriptor ReferencePointsDescriptor { get; set; }
    }
}
