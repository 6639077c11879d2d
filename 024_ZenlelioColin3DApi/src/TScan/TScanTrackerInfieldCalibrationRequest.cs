/*
 * Tracker infield calibration request with no members; its constructor implicitly calls the base
 * constructor.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Base;

namespace Zenlelio.Colin3D.Api.TScan
{
    [DataContract(Namespace = "http://vendor.example/colin3D/Api/2014/07")]
    public class TScanTrackerInfieldCalibrationRequest : OperationRequest
    {
        public TScanTrackerInfieldCalibrationRequest()
        {
        }
    }
}
