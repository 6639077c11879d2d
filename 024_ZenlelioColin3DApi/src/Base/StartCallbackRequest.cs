/*
 * Root of the callback-start requests; it adds no members of its own. The KnownType list lets the
 * serializer accept each of the eight listed subtypes where a StartCallbackRequest is declared, so
 * a new start request type fails to deserialize until it is added there.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Comet;
using Zenlelio.Colin3D.Api.Photogrammetry;
using Zenlelio.Colin3D.Api.TScan;

namespace Zenlelio.Colin3D.Api.Base
{
	[KnownType(typeof(StartProgressCallbackRequest))]
	[KnownType(typeof(StartCometAcquisitionCallbackRequest))]
	[KnownType(typeof(StartTScanScannerDataAcquisitionCallbackRequest))]
	[KnownType(typeof(StartTScanTouchProbeDataAcquisitionCallbackRequest))]
	[KnownType(typeof(StartTScanSphericalTargetsDataAcquisitionCallbackRequest))]
	[KnownType(typeof(StartTScanSensorPositionCallbackRequest))]
	[KnownType(typeof(StartTScanTouchProbeButtonCallbackRequest))]
	[KnownType(typeof(StartPhotogrammetryAcquisitionCallbackRequest))]
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class StartCallbackRequest : Request
	{
	}
}
