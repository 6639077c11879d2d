/*
 * Base serialized type for devices, with description, file name, state flags and category fields
 * shared by every subtype. The KnownType list tells the data contract serializer which derived
 * device types may appear where a Device is declared. A subtype missing from that list fails to
 * deserialize through this base, so a new device type has to be added there. The extra using
 * directives resolve the listed types from other namespaces.
 */
using System.Runtime.Serialization;
using Zenlelio.Colin3D.Api.Comet;
using Zenlelio.Colin3D.Api.Navigator;
using Zenlelio.Colin3D.Api.Photogrammetry;
using Zenlelio.Colin3D.Api.TScan;

namespace Zenlelio.Colin3D.Api.Base
{
	[KnownType(typeof(AdapterDevice))]
	[KnownType(typeof(ModularReferenceDevice))]
	[KnownType(typeof(ArtifactDevice))]
	[KnownType(typeof(CometSensorDevice))]
	[KnownType(typeof(CometCalibrationPlateDevice))]
	[KnownType(typeof(CometRotaryDevice))]
	[KnownType(typeof(CometPresetDevice))]
	[KnownType(typeof(CometCanAdapterDevice))]
	[KnownType(typeof(NavigatorSensorDevice))]
	[KnownType(typeof(NavigatorCalibrationPlateDevice))]
	[KnownType(typeof(NavigatorInterfaceDevice))]
	[KnownType(typeof(PhotogrammetryCameraDevice))]
	[KnownType(typeof(PhotogrammetryCameraInterfaceDevice))]
	[KnownType(typeof(PhotogrammetryReferenceObjectDevice))]
	[KnownType(typeof(PhotogrammetryScaleDevice))]
	[KnownType(typeof(TScanScannerDevice))]
	[KnownType(typeof(TScanTrackerDevice))]
	[KnownType(typeof(TScanTouchProbeDevice))]
	[KnownType(typeof(TScanSphericalTargetsDevice))]
	[KnownType(typeof(TScanCalibrationSphereDevice))]
	[KnownType(typeof(TScanReferenceBarDevice))]
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class Device
	{
		[DataMember]
		public string Description { get; set; }

		[DataMember]
		public string FileName { get; set; }

		/// <summary>
		/// IsActive and IsDefault are independent flags; when the element is missing, either one
		/// deserializes as false.
		/// </summary>
		[DataMember]
		public bool IsActive { get; set; }

		[DataMember]
		public bool IsDefault { get; set; }

		/// <summary>
		/// Nothing here ties MainCategory to MainCategoryName or SubCategoryName; each is set and
		/// serialized on its own.
		/// </summary>
		[DataMember]
		public DeviceCategory MainCategory { get; set; }

		[DataMember]
		public string MainCategoryName { get; set; }

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string SubCategoryName { get; set; }
	}
}
