/*
 * A callback payload with one record per spherical target, each with its own validity flag and
 * geometry. The array is null when unset.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanSphericalTargetsDataAcquisitionCallbackData : CallbackData
    {
        [DataMember]
        public TScanSphericalTargetMeasurementData[] Measurements
        {
            get;
            set;
        }
    }
}
