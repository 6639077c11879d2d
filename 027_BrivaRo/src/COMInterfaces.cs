// COM interfaces implemented by the C*COM classes of this library; their members are the public
// methods of the implementing classes.
using System.Runtime.InteropServices;
using Zenlelio.Colin3D.Api;
using Zenlelio.Colin3D.Api.Base;
using Zenlelio.Colin3D.Api.TScan;
using Zenlelio.Colin3D.Launcher.Api;

namespace BrivaRo
{
    /// <summary>
    /// Base of every request wrapper; CColin3DCOM unwraps it with GetRequest.
    /// </summary>
    [Guid("3F8820C8-CD8C-4C4D-A2B6-305868197D8C")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRequestCOM
    {
        Request GetRequest();
    }

    /// <summary>
    /// Base of every response wrapper; CColin3DCOM wraps Process results in it.
    /// </summary>
    [Guid("9A165642-1495-49AF-88E9-D9EF87256345")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IResponseCOM
    {
        Response GetResponse();
    }

    /// <summary>
    /// Launcher connection returned by CConnectionCOM.Open.
    /// </summary>
    [Guid("9E0517FF-543A-4F79-AB25-B61E845DE647")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IColin3DLauncherCOM
    {
        IColin3DLauncher GetLauncher();
        IInstanceConfigurationCOM CreateInstanceConfiguration();
        int StartInstance(IInstanceConfigurationCOM instanceConfig);
        void StopInstance(int instanceId);
    }

    /// <summary>
    /// Instance configuration handle of the launcher.
    /// </summary>
    [Guid("91CF53DE-EBEC-4156-A6B4-C1AD2DFB07DD")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IInstanceConfigurationCOM
    {
        InstanceConfiguration GetInstanceConfiguration();
    }

    /// <summary>
    /// Holder of the .NET callback that CConnectionCOM.OpenColin3D hands to the service.
    /// </summary>
    [Guid("DEECA03F-3757-4D65-8A70-FACD1A430D5B")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IIColin3DCallbackCOM
    {
        IColin3DCallback GetIColin3DCallback();
        void SetIColin3DCallback(IColin3DCallback iCallback);
    }

    [Guid("3EDD84AA-F65A-4AF9-9817-C249DAB6C7FC")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICreateProjectRequestCOM : IRequestCOM
    {
        CreateProjectRequest GetCreateProjectRequest();
        void SelectedDeviceCategories(DeviceCategory[] deviceCat);
    }

    [Guid("0E0FCFEB-47AF-45B9-9427-AAE8A7441F24")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITScanDeactivateMeasurementModeRequestCOM : IRequestCOM
    {
        TScanDeactivateMeasurementModeRequest GetTScanDeactivateMeasurementModeRequest();
    }

    [Guid("AA57A3D4-13B4-4B05-B7F9-AC7880C41BF2")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITScanStartScannerDataAcquisitionRequestCOM : IRequestCOM
    {
        TScanStartScannerDataAcquisitionRequest GetTScanStartScannerDataAcquisitionRequest();
    }

    [Guid("EDDC1FEC-D806-49B8-B581-661398FAA47B")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITScanStopScannerDataAcquisitionRequestCOM : IRequestCOM
    {
        TScanStopScannerDataAcquisitionRequest GetTScanStopScannerDataAcquisitionRequest();
    }

    [Guid("3D22DB28-6931-44B2-94C4-B39E31F3E0E4")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITScanStartTouchProbeDataAcquisitionRequestCOM : IRequestCOM
    {
        TScanStartTouchProbeDataAcquisitionRequest GetTScanStartTouchProbeDataAcquisitionRequest();
    }

    [Guid("DBEB7A6C-9641-4252-8280-69A0C153B58F")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITScanStopTouchProbeDataAcquisitionRequestCOM : IRequestCOM
    {
        TScanStopTouchProbeDataAcquisitionRequest GetTScanStopTouchProbeDataAcquisitionRequest();
    }

    [Guid("3F4A4F7C-18E6-43E6-86DE-FDC5C037FF30")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStartTScanScannerDataAcquisitionCallbackRequestCOM : IRequestCOM
    {
        StartTScanScannerDataAcquisitionCallbackRequest GetStartTScanScannerDataAcquisitionCallbackRequest();
    }

    [Guid("3287FC3D-89CB-47FC-8669-23B9D331F2AD")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStartTScanSensorPositionCallbackRequestCOM : IRequestCOM
    {
        StartTScanSensorPositionCallbackRequest GetStartTScanSensorPositionCallbackRequest();
    }

    [Guid("E4C8A2B5-3C52-41B9-AC53-E95517D74913")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStartTScanTouchProbeButtonCallbackRequestCOM : IRequestCOM
    {
        StartTScanTouchProbeButtonCallbackRequest GetStartTScanTouchProbeButtonCallbackRequest();
    }

    [Guid("162F6B09-330A-404B-9531-6978836E3D9A")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStartTScanTouchProbeDataAcquisitionCallbackRequestCOM : IRequestCOM
    {
        StartTScanTouchProbeDataAcquisitionCallbackRequest GetStartTScanTouchProbeDataAcquisitionCallbackRequest();
    }

    [Guid("699DFC52-4469-4F02-9C55-FC60A23D0B46")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStopTScanScannerDataAcquisitionCallbackRequestCOM : IRequestCOM
    {
        StopTScanScannerDataAcquisitionCallbackRequest GetStopTScanScannerDataAcquisitionCallbackRequest();
    }

    [Guid("B47F53E5-C6EE-4C81-90E3-5A0CD1ED6749")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStopTScanSensorPositionCallbackRequestCOM : IRequestCOM
    {
        StopTScanSensorPositionCallbackRequest GetStopTScanSensorPositionCallbackRequest();
    }

    [Guid("BC961A2E-3BCA-41C3-86C7-596E3389C6E9")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStopTScanTouchProbeButtonCallbackRequestCOM : IRequestCOM
    {
        StopTScanTouchProbeButtonCallbackRequest GetStopTScanTouchProbeButtonCallbackRequest();
    }

    [Guid("CEB429F3-5206-4A43-967A-7940062D44B4")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStopTScanTouchProbeDataAcquisitionCallbackRequestCOM : IRequestCOM
    {
        StopTScanTouchProbeDataAcquisitionCallbackRequest GetStopTScanTouchProbeDataAcquisitionCallbackRequest();
    }

    [Guid("698B4F57-4D89-40E4-B973-7123313A1BAD")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITScanSetScannerMeasurementParametersRequestCOM : IRequestCOM
    {
        TScanSetScannerMeasurementParametersRequest GetTScanSetScannerMeasurementParametersRequest();
        ITScanScannerMeasurementParametersCOM GetTScanScannerMeasurementParametersCOM();
    }

    [Guid("9C6E3352-E5C8-46FF-B829-0C4E801F473B")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITScanSetTouchProbeMeasurementParametersRequestCOM : IRequestCOM
    {
        TScanSetTouchProbeMeasurementParametersRequest GetTScanSetTouchProbeMeasurementParametersRequest();
        ITScanTouchProbeMeasurementParametersCOM GetTScanTouchProbeMeasurementParametersCOM();
    }

    [Guid("36CD0D91-E3C8-49C2-BBF2-82302D35352C")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITScanTouchProbeGetStatusRequestCOM : IRequestCOM
    {
        TScanTouchProbeGetStatusRequest GetTScanTouchProbeGetStatusRequest();
    }

    [Guid("13FA9848-610D-4752-B01A-1DEE94ABF927")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITScanTouchProbeGetStatusResponseCOM : IResponseCOM
    {
        TScanTouchProbeGetStatusResponse GetTScanTouchProbeGetStatusResponse();
        double GetTipDiameter();
    }

    [Guid("8094A4B4-7273-41BE-BB45-CE2F902E5E25")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITScanTrackerGetTemperatureInformationRequestCOM : IRequestCOM
    {
        TScanTrackerGetTemperatureInformationRequest GetTScanTrackerGetTemperatureInformationRequest();
    }

    [Guid("09A319E3-0DC5-49D0-A097-368BAF3A0BA1")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITScanTrackerGetTemperatureInformationResponseCOM : IResponseCOM
    {
        TScanTrackerGetTemperatureInformationResponse GetTScanTrackerGetTemperatureInformationResponse();
        double GetLatestTemperature();
        double GetLowerCalibratedTemperatureThreshold();
        double GetUpperCalibratedTemperatureThreshold();
    }

    /// <summary>
    /// One scan line passed to IZEISSServerEvents.TScanScannerDataAcquisition.
    /// </summary>
    [Guid("CF77E43E-4336-4106-9507-6A4C4FD644CC")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITScanScannerLineDataCOM
    {
        int GetVertexNumber();
        double[] GetProbingDirection();
        double[] GetTScanScannerLineData();
        bool IsLastLine();
    }

    /// <summary>
    /// Sensor pose passed to IZEISSServerEvents.TScanSensorPosition.
    /// </summary>
    [Guid("69859B74-099E-4949-A4D1-52B364391433")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITScanSensorPositionDataCOM
    {
        double[] GetSensorPosition4x4Matrix();
    }

    /// <summary>
    /// Probe point passed to IZEISSServerEvents.TScanTouchProbeDataAcquisition.
    /// </summary>
    [Guid("B485A01E-A070-40B4-A9B9-75C1AA636C55")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITScanTouchProbeDataCOM
    {
        double[] GetTouchProbePosition();
        double[] GetTouchProbeDirection();
    }

    /// <summary>
    /// Probe button event passed to IZEISSServerEvents.TScanTouchProbeButton.
    /// </summary>
    [Guid("2E37E128-DA1D-4D5D-8B5E-47FC86EF1C7E")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITScanTouchProbeButtonDataCOM
    {
        TouchProbeButtonType GetProbeButtonType();
        TouchProbeButtonAction GetProbeButtonAction();
    }
}
