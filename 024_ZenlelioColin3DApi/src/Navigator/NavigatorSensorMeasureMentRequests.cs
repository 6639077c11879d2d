/*
 * Declares requests to export a calibration measurement to a file and to import one from a file.
 * Only the export request names the measurement to write, through its descriptor.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.Navigator
{
    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorExportCalibrationMeasurementRequest : OperationRequest
    {
        /// <summary>
        /// The path is sent as given, with no null, empty or existence check here.
        /// </summary>
        [DataMember]
        public string FilePath { get; set; }

        [DataMember]
        public Descriptor MeasurementDescriptor { get; set; }
    }

    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class NavigatorImportCalibrationMeasurementRequest : OperationRequest
    {
        [DataMember]
        public string FilePath { get; set; }
    }
}
