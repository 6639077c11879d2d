/*
 * Response returning the imported measurement's Descriptor, the same type
 * TScanExportMeasurementRequest accepts to name a measurement.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanImportMeasurementResponse :
        OperationResponse
    {
        [DataMember]
        public Descriptor MeasurementDescriptor { get; set; }
    }
}
