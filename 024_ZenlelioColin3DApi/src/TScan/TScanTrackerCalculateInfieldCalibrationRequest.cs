/*
 * Request passing an array of measurement Descriptors, such as those collected from
 * single-descriptor infield calibration measurement responses.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanTrackerCalculateInfieldCalibrationRequest :
        OperationRequest
    {
        [DataMember]
        public Descriptor[] MeasurementDescriptors { get; set; }
    }
}
