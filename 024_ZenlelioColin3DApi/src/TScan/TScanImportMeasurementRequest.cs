/*
 * Request to import a measurement from FilePath, with three independent switches for reconverting
 * data, reprocessing data and resetting the transformation. All three default to false.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanImportMeasurementRequest :
        OperationRequest
    {
        [DataMember]
        public string FilePath { get; set; }

        [DataMember]
        public bool ReconvertData { get; set; }

        [DataMember]
        public bool ReprocessData { get; set; }

        [DataMember]
        public bool ResetTransformation { get; set; }
    }
}
