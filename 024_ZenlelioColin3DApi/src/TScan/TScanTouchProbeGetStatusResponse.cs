/*
 * Response reporting the touch probe's SerialNumber as a string and its TipDiameter as a double.
 * No unit is stated for the diameter in this class.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;
    using Zenlelio.Colin3D.Api.Base;

    [DataContract(Namespace = "http://measurement.example/colin3D/Api/2014/07")]
    public class TScanTouchProbeGetStatusResponse :
        OperationResponse
    {
        [DataMember]
        public string SerialNumber { get; set; }

        [DataMember]
        public double TipDiameter { get; set; }
    }
}
