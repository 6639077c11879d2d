/*
 * Response deriving from Response rather than OperationResponse. It reports the latest temperature
 * together with the upper and lower calibrated temperature thresholds, all as doubles with no unit
 * stated.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanTrackerGetTemperatureInformationResponse :
        Response
    {
        [DataMember]
        public double LatestTemperature { get; set; }

        [DataMember]
        public double UpperCalibratedTemperatureThreshold { get; set; }

        [DataMember]
        public double LowerCalibratedTemperatureThreshold { get; set; }
    }
}
