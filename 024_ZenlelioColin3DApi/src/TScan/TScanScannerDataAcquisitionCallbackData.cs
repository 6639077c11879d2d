/*
 * A callback payload that delivers scan lines; CallbackData lists it as a known type, so it can
 * travel as a CallbackData.
 */
namespace Zenlelio.Colin3D.Api.TScan
{
    using System.Runtime.Serialization;

    [DataContract(
        Namespace = "http://colin3d.example/Api/2014/07")]
    public class TScanScannerDataAcquisitionCallbackData : CallbackData
    {
        [DataMember]
        public TScanScanLine[] ScanLines { get; set; }
    }
}
