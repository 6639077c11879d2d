/*
 * Response counterpart of StartCallbackRequest: each start request subtype listed there has a
 * matching response subtype listed here. Both lists need the same addition when a callback type is
 * introduced, or the new response cannot deserialize through this base.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Comet;
using Zenlelio.Colin3D.Api.Photogrammetry;
using Zenlelio.Colin3D.Api.TScan;

namespace Zenlelio.Colin3D.Api.Base
{
	[KnownType(typeof(StartProgressCallbackResponse))]
	[KnownType(typeof(StartCometAcquisitionCallbackResponse))]
	[KnownType(typeof(StartTScanScannerDataAcquisitionCallbackResponse))]
	[KnownType(typeof(StartTScanTouchProbeDataAcquisitionCallbackResponse))]
	[KnownType(typeof(StartTScanSphericalTargetsDataAcquisitionCallbackResponse))]
	[KnownType(typeof(StartTScanSensorPositionCallbackResponse))]
	[KnownType(typeof(StartTScanTouchProbeButtonCallbackResponse))]
	[KnownType(typeof(StartPhotogrammetryAcquisitionCallbackResponse))]
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class StartCallbackResponse : Response
	{
	}
}
