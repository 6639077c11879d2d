/*
 * Root of the callback-stop responses. Its KnownType list matches the StopCallbackRequest list one
 * for one, and a stop response subtype left out of it cannot be deserialized where this base type
 * is declared.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Comet;
using Zenlelio.Colin3D.Api.Photogrammetry;
using Zenlelio.Colin3D.Api.TScan;

namespace Zenlelio.Colin3D.Api.Base
{
	[KnownType(typeof(StopProgressCallbackResponse))]
	[KnownType(typeof(StopCometAcquisitionCallbackResponse))]
	[KnownType(typeof(StopTScanScannerDataAcquisitionCallbackResponse))]
	[KnownType(typeof(StopTScanTouchProbeDataAcquisitionCallbackResponse))]
	[KnownType(typeof(StopTScanSphericalTargetsDataAcquisitionCallbackResponse))]
	[KnownType(typeof(StopTScanSensorPositionCallbackResponse))]
	[KnownType(typeof(StopTScanTouchProbeButtonCallbackResponse))]
	[KnownType(typeof(StopPhotogrammetryAcquisitionCallbackResponse))]
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class StopCallbackResponse : Response
	{
	}
}
