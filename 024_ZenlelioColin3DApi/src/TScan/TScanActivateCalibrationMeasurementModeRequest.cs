/*
 * An operation request that switches to a calibration measurement mode, with a memberless reply.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanActivateCalibrationMeasurementModeRequest : OperationRequest
    {
        /// <summary>
        /// If the caller leaves this unset, it defaults to the enum's zero value.
        /// </summary>
        [DataMember]
        public TScanCalibrationMeasurementMode MeasurementMode 
        { 
            get; 
            set; 
        }
    }

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanActivateCalibrationMeasurementModeResponse : OperationResponse
    {
    }
}
