/*
 * Declares data-contract types exchanged with the automation service. OperationResponse is a
 * common response base that lists the concrete response types the serializer must recognize in its
 * place. RunScriptRequest, UpdateDataRequest and SmoothMeshRequest are request types for running a
 * script, updating data and smoothing a mesh. All of them share one XML contract namespace, so on
 * the wire a type is identified by its contract name and namespace rather than by its CLR type
 * alone. Each is a plain property bag that checks none of its values, and any member absent from
 * an incoming message keeps the type's default after deserialization.
 */
namespace Zenlelio.Colin3D.Api.Base
{
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	// The KnownType list lets DataContractSerializer accept a derived response wherever
	// OperationResponse is the declared type. If an entry is removed, that response type can no
	// longer be read in place of this base unless it is made known some other way, for example
	// through the service-level known-type provider. A new response class therefore needs its own
	// line here. The entries cover the core namespace and the Comet, Navigator, Photogrammetry and
	// TScan sub-namespaces, so this one base serves every device family listed. The class adds no
	// members of its own.
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	[KnownType(typeof(ColorizeMeshResponse))]
	[KnownType(typeof(CreateMeshResponse))]
	[KnownType(typeof(DecimateMeshResponse))]
	[KnownType(typeof(RemeshMeshResponse))]
	[KnownType(typeof(RunScriptResponse))]
	[KnownType(typeof(SmoothMeshResponse))]
	[KnownType(typeof(SmoothMeshAdaptiveResponse))]
	[KnownType(typeof(ProcessMarkersResponse))]
	[KnownType(typeof(MirrorReferenceDataResponse))]
	[KnownType(typeof(SurfaceComparisonResponse))]
	[KnownType(typeof(PointsComparisonResponse))]
	[KnownType(typeof(GlobalMatchingResponse))]
	[KnownType(typeof(SelectOutliersResponse))]
	[KnownType(typeof(ExportResponse))]
	[KnownType(typeof(ExportTiePointsResponse))]
	[KnownType(typeof(ImportResponse))]
	[KnownType(typeof(DefineElementsResponse))]
	[KnownType(typeof(CheckAlignmentFeaturesResponse))]
	[KnownType(typeof(MergeReferencePointsResponse))]
	[KnownType(typeof(LoadProjectResponse))]
	[KnownType(typeof(SaveProjectResponse))]
	[KnownType(typeof(CreateRecoveryPointResponse))]
	[KnownType(typeof(MatchResponse))]
	[KnownType(typeof(MatchMeasurementsToReferencePointsResponse))]
	[KnownType(typeof(MatchMeasurementsToTiePointsResponse))]
	[KnownType(typeof(MatchMeasurementsToWorkpiecesResponse))]
	[KnownType(typeof(MatchMeasurementsToMeasurementsResponse))]
	[KnownType(typeof(MatchMeshToWorkpiecesResponse))]
	[KnownType(typeof(MatchPointsToPointsResponse))]
	[KnownType(typeof(AlignBestFitResponse))]
	[KnownType(typeof(CloseProjectResponse))]
	[KnownType(typeof(CreateProjectResponse))]
	[KnownType(typeof(ShowMessageBoxResponse))]
	[KnownType(typeof(ShowMessageBarResponse))]
	[KnownType(typeof(HideMessageBarResponse))]
	[KnownType(typeof(ReadMessageBarStatusResponse))]
	[KnownType(typeof(FillHolesResponse))]
	[KnownType(typeof(FindAdaptersResponse))]
	[KnownType(typeof(FindTargetsResponse))]
    [KnownType(typeof(ShowCustomDialogResponse))]
    [KnownType(typeof(ShowMessageResponse))]
    [KnownType(typeof(PlaySoundResponse))]
    [KnownType(typeof(EditSelectionResponse))]
    [KnownType(typeof(ClipSelectionResponse))]
    [KnownType(typeof(ExportTransformationResponse))]
    [KnownType(typeof(ImportTransformationResponse))]
    [KnownType(typeof(GetTransformationResponse))]
    [KnownType(typeof(SetTransformationResponse))]
    [KnownType(typeof(ApplyTransformationResponse))]
    [KnownType(typeof(SetMainWindowStateResponse))]
    [KnownType(typeof(SelectIslandsResponse))]
    [KnownType(typeof(SelectFromPlanesResponse))]
    [KnownType(typeof(GetInstanceConfigurationResponse))]
    [KnownType(typeof(GetProjectConfigurationResponse))]
    [KnownType(typeof(TargetPositioningResponse))]
    [KnownType(typeof(EnumerateDevicesResponse))]
    [KnownType(typeof(ActivateDevicesResponse))]
    [KnownType(typeof(DeleteDevicesResponse))]
    [KnownType(typeof(BackupDevicesResponse))]
    [KnownType(typeof(RestoreDevicesResponse))]
    [KnownType(typeof(ImportDevicesResponse))]
    [KnownType(typeof(TargetPositioningResponse))]
    [KnownType(typeof(ExportReportResponse))]
    [KnownType(typeof(GetViewTransformationResponse))]
    [KnownType(typeof(SetViewTransformationResponse))]
    [KnownType(typeof(SetUIConfigurationResponse))]
    [KnownType(typeof(ActivateNavigationStepResponse))]
    [KnownType(typeof(EnumerateNavigationStepsResponse))]
    [KnownType(typeof(ReduceProjectSizeResponse))]
    [KnownType(typeof(ExportViewerScreenshotResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.Comet3DMeasurementResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometCalibrationMeasurementResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometCheck3DMeasurementsResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometCheckCalibrationMeasurementsResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometCalibrationCalculationResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometVerifyCalculationResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometVDI2634CalculationResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometExport3DMeasurementResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometImport3DMeasurementResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometAutoExport3DMeasurementResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometExportCalibrationMeasurementResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometImportCalibrationMeasurementResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometSetAcquisitionModeResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometShowCameraImageResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometHideCameraImageResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometHardwareDiagnosisResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometRotaryActivationResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometRotaryDeactivationResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometRotarySequenceResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometRotaryStartMovementResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometRotaryWaitUntilPositionIsReachedResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometRotaryGetStatusResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometPreAlignRotaryMeasurementResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometCalibrateRotaryAxisResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometSelectFromRotaryAxisResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometFeatureExtractionResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometMeasurementPositionsCalculationResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometGetCalibrationPositionsResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometGetSensorStatusResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometCalculate3DDataResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Comet.CometGetSettingsResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Navigator.Navigator3DMeasurementResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Navigator.NavigatorCalculate3DDataResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Navigator.NavigatorExport3DMeasurementResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Navigator.NavigatorImport3DMeasurementResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Navigator.NavigatorAutoExport3DMeasurementResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Navigator.NavigatorHardwareDiagnosisResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Navigator.NavigatorGetSettingsResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Navigator.NavigatorImportCalibrationMeasurementResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Navigator.NavigatorExportCalibrationMeasurementResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Navigator.NavigatorInfieldCalibrationMeasurementResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Navigator.NavigatorInfieldCalibrationCalculationResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Photogrammetry.PhotogrammetryImportImagesResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Photogrammetry.PhotogrammetryExportImagesResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Photogrammetry.PhotogrammetryMeasurementResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Photogrammetry.PhotogrammetryExportMeasurementResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Photogrammetry.PhotogrammetrySensorShowCameraImageResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Photogrammetry.PhotogrammetrySensorHideCameraImageResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.Photogrammetry.PhotogrammetrySensorImageAcquisitionResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScan3DMeasurementResponseBase))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScan3DMeasurementResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanTransformTrackerCoordinateSystemResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanInvalidateDynamicReferenceResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScan3DRelocationMeasurementResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanTouchProbeCalibrationResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanScannerAlignmentCalibrationMeasurementResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanScannerCalculateAlignmentCalibrationResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanManageDynamicReferenceResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanGetDynamicReferenceStatusResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanGetTrackingSystemModelTypeResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanTrackerInfieldCalibrationMeasurementResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanTrackerCalculateInfieldCalibrationResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanTrackerDeleteInfieldCalibrationResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanSensorVerifyMarkersResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanActivateMeasurementModeResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanActivateCalibrationMeasurementModeResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanDeactivateMeasurementModeResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanStartScannerDataAcquisitionResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanStopScannerDataAcquisitionResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanStartTouchProbeDataAcquisitionResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanStopTouchProbeDataAcquisitionResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanStartSphericalTargetsDataAcquisitionResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanStopSphericalTargetsDataAcquisitionResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanSetTouchProbeMeasurementParametersResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanSetSphericalTargetsMeasurementParametersResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanSetScannerMeasurementParametersResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanGetServiceFunctionsResponse))]
    [KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanScannerAlignmentCalibrationResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanTrackerInfieldCalibrationResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanMeasurementDeviceSelectionResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanCreateHardwareConfigurationResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanExportMeasurementResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanImportMeasurementResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanTouchProbeGetStatusResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanTrackerVerifyCalibrationResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanTrackerCalculateVerifyResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanSetDynamicInfieldCalibrationMeasurementParametersResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanStartDynamicInfieldCalibrationDataAcquisitionResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanStopDynamicInfieldCalibrationDataAcquisitionResponse))]
	[KnownType(typeof(Zenlelio.Colin3D.Api.TScan.TScanTrackerCalculateDynamicInfieldCalibrationResponse))]
	public class OperationResponse : Response
	{
	}

    /// <summary>
    /// Arguments holds values typed as object, so the serializer needs each value's runtime type
    /// declared. Primitives are already known, but arrays are not, which is why string[] and
    /// object[] are listed here. For example, Arguments = { "count": 3, "names": new[] { "a", "b" }
    /// } serializes because 3 is a primitive int and names is a listed string[]. A double[] value
    /// is not listed here and would have to be made known elsewhere before it could be sent.
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    [KnownType(typeof(string[]))]
    [KnownType(typeof(object[]))]
    public class RunScriptRequest : OperationRequest
    {
        /// <summary>
        /// Without an explicit Order, DataContractSerializer writes the base class members first
        /// and then this class's members alphabetically: Arguments, Code, Path. Renaming any of
        /// these properties changes its wire name and can change its position, so clients built
        /// against the old contract would no longer match.
        /// </summary>
        [DataMember]
        public IDictionary<string, object> Arguments { get; set; }

        /// <summary>
        /// This class does not check whether Code, Path or both are set. A message without this
        /// member deserializes with Code left as null.
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Path is a plain string member. Nothing here checks that it exists or is well formed, so
        /// any value reaches the service exactly as sent.
        /// </summary>
        [DataMember]
        public string Path { get; set; }
    }

	/// <summary>
	/// UpdateDataRequest derives directly from Request rather than from OperationRequest, so it
	/// carries only the base request members plus Descriptors. The serializer keeps a null array
	/// (written as nil) distinct from an empty array. This class leaves both cases to whatever
	/// handles the request.
	/// </summary>
	[DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
	public class UpdateDataRequest : Request
	{
		/// <summary>
		/// Gets or sets the descriptors of data to be updated. The descriptor fields which are nor filled are 
		/// meaningless and will be ignored.
		/// </summary>
		/// <value>
		/// The descriptors.
		/// </value>
		[DataMember]
		public Descriptor[] Descriptors { get; set; }
	}

    /// <summary>
    /// Because no Order is set, the members go on the wire alphabetically after the
    /// OperationRequest members: KernelSize, MaxError, ResultMeshDescriptors, Smoothness.
    /// DataContractSerializer does not run constructors, so any member missing from a message stays
    /// 0, 0.0 or null. Nothing here checks ranges, which means a KernelSize of 0 or a negative
    /// MaxError passes through unchanged to the processing side.
    /// </summary>
    [DataContract(Namespace = "http://Zenlelio.com/colin3D/Api/2014/07")]
    public class SmoothMeshRequest : OperationRequest
    {
        /// <summary>
        /// Gets or sets the descriptors of result mesh data.
        /// In this case the smoothed mesh is the result data.
        /// </summary>
        /// <value>
        /// The result mesh descriptors.
        /// </value>
        [DataMember]
            public Descriptor[] ResultMeshDescriptors { get; set; }
        /// <summary>
        /// Gets or sets the kernel size.
        /// </summary>
        [DataMember]
            public int KernelSize { get; set; }
        /// <summary>
        /// Gets or sets the maximum error.
        /// </summary>
        [DataMember]
            public double MaxError { get; set; }
        /// <summary>
        /// Gets or sets the smoothness-factor.
        /// </summary>
        [DataMember]
            public double Smoothness { get; set; }
    }

}
