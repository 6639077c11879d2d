/*
 * Declares the IUnknown-only event sink interface that IZEISSServer.AddEvent accepts. It has one
 * method per TScan notification (touch-probe button, sensor position, scanner line data,
 * touch-probe data), and each method takes a COM data wrapper.
 */
using System;
using System.Runtime.InteropServices;
using System.EnterpriseServices;

namespace BrivaRo
{
    [Guid("c7452557-b191-3d04-bbba-cf90fa7c7141")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IZEISSServerEvents
    {
        void TScanTouchProbeButton(ITScanTouchProbeButtonDataCOM tScanTouchProbeButtonDataCOM);
        void TScanSensorPosition(ITScanSensorPositionDataCOM tScanSensorPositionDataCOM);
        void TScanScannerDataAcquisition(ITScanScannerLineDataCOM tScanScannerLinDataCOM);
        void TScanTouchProbeDataAcquisition(ITScanTouchProbeDataCOM tScanTouchProbeDataCOM);
    }
}
