/*
 * Response returning a single measurement Descriptor; callers can collect these into the array
 * that the infield calibration calculation request takes.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanTrackerInfieldCalibrationMeasurementResponse :
        OperationResponse
    {
        [DataMember]
        public Descriptor MeasurementDescriptor { get; set; }
    }
}
