/*
 * Response reporting SelectedDevice as a TScanMeasurementDevice, the same enum the obsolete Device
 * property maps to modes.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanMeasurementDeviceSelectionResponse :
        OperationResponse
    {
        [DataMember]
        public TScanMeasurementDevice SelectedDevice { get; set; }
    }
}
