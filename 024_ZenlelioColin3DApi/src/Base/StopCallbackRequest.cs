using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Comet;
using Zenlelio.Colin3D.Api.Photogrammetry;
using Zenlelio.Colin3D.Api.TScan;

namespace Zenlelio.Colin3D.Api.Base
{
	/// <summary>
	/// Mirrors the start list; a stop request subtype sent without an entry here is rejected.
	/// </summary>
	[KnownType(typeof(StopProgressCallbackRequest))]
	[KnownType(typeof(StopCometAcquisitionCallbackRequest))]
	[KnownType(typeof(StopTScanScannerDataAcquisitionCallbackRequest))]
	[KnownType(typeof(StopTScanTouchProbeDataAcquisitionCallbackRequest))]
	[KnownType(typeof(StopTScanSphericalTargetsDataAcquisitionCallbackRequest))]
	[KnownType(typeof(StopTScanSensorPositionCallbackRequest))]
	[KnownType(typeof(StopTScanTouchProbeButtonCallbackRequest))]
	[KnownType(typeof(StopPhotogrammetryAcquisitionCallbackRequest))]
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class StopCallbackRequest : Request
	{
	}
}
