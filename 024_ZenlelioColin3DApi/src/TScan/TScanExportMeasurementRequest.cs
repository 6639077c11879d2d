/*
 * Request naming a measurement by its Descriptor, plus a file path to export it to. Neither value
 * is checked for null or emptiness in this class.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanExportMeasurementRequest :
        OperationRequest
    {
        [DataMember]
        public string FilePath { get; set; }

        [DataMember]
        public Descriptor MeasurementDescriptor { get; set; }
    }
}
