/*
 * Declares three dual COM interfaces that expose TScan objects to COM clients through explicit
 * getter and setter pairs. Each interface also has a method that returns the underlying Colin3D
 * API object. The measurement-mode request interface extends IRequestCOM, so it is accepted
 * wherever a generic request is, such as IColin3DCOM.Process.
 */
using System;
using System.Runtime.InteropServices;
using System.EnterpriseServices;
using Zenlelio.Colin3D.Api;
using Zenlelio.Colin3D.Api.TScan;

namespace BrivaRo
{
    [Guid("BBABC66F-E1DD-4AB5-A8FE-4BBB64D0D362")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITScanActivateMeasurementModeRequestCOM : IRequestCOM
    {
        TScanActivateMeasurementModeRequest GetTScanActivateMeasurementModeRequest();
        TScanMeasurementDevice GetDevice();
        /// <summary>
        /// The device is passed in as the API's own TScanMeasurementDevice type, so COM callers
        /// need that type registered.
        /// </summary>
        void SetDevice(TScanMeasurementDevice device);
    }

    [Guid("E35559BF-1155-4876-8A5E-CC370122D5B7")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITScanScannerMeasurementParametersCOM
    {
        TScanScannerMeasurementParameters GetTScanScannerMeasurementParameters();

        double GetExposureTime();

        void SetExposureTime(double exposureTime);

        double GetMaxChordError();

        void SetMaxChordError(double maxChordError);

        TScanReflectionFilterType GetReflectionFilterType();

        void SetReflectionFilterType(TScanReflectionFilterType reflectionFilterType);

        /// <summary>
        /// MaxAOI and MaxGap are float, while exposure time and chord error are double.
        /// </summary>
        float GetMaxAOI();

        void SetMaxAOI(float maxAOI);

        float GetMaxGap();

        void SetMaxGap(float maxGap);

        /// <summary>
        /// The percentage is an int, and this interface declares no range for it.
        /// </summary>
        int GetScanLineWidthPercentage();

        void SetScanLineWidthPercentage(int scanLineWidthPercentage);
    }

    [Guid("EEF0928F-8766-4CAE-B3E4-32DF44DA10BF")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITScanTouchProbeMeasurementParametersCOM
    {
        TScanTouchProbeMeasurementParameters GetTScanTouchProbeMeasurementParameters();

        float GetTouchProbeMaximumStandardDeviation();

        void SetTouchProbeMaximumStandardDeviation(float maximumStandardDeviation);

        int GetTouchProbeMeasurementTime();

        void SetTouchProbeMeasurementTime(int measurementTime);
    }
}
