/*
 * Wraps a StopTScanTouchProbeButtonCallbackRequest for COM. ConvertRequestCOM builds it, and
 * CanProcess and Process recover the inner request through GetRequest.
 */
using System;
using System.EnterpriseServices;
using System.Runtime.InteropServices;
using Description = System.EnterpriseServices.DescriptionAttribute;
using ClassInterfaceType = System.Runtime.InteropServices.ClassInterfaceType;
using Zenlelio.Colin3D.Api;
using Zenlelio.Colin3D.Api.TScan;

namespace BrivaRo
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("2973A113-69DE-49FC-BF5F-1D0A820EF9CB")]
    [EventTrackingEnabled(true)]
    [@Description("CStopTScanTouchProbeButtonCallbackRequestCOM")]
    public class CStopTScanTouchProbeButtonCallbackRequestCOM : IStopTScanTouchProbeButtonCallbackRequestCOM, IRequestCOM
    {
        /// <summary>
        /// Filled by ConvertRequestCOM. Nothing here checks it, so both getters yield null when it
        /// is unset.
        /// </summary>
        public StopTScanTouchProbeButtonCallbackRequest stopTScanTouchProbeButtonCallbackRequest;

        /// <summary>
        /// Gives back the typed request as a plain Request, which is what the IRequestCOM callers
        /// in CColin3DCOM expect.
        /// </summary>
        public Request GetRequest()
        {
            return GetStopTScanTouchProbeButtonCallbackRequest();
        }

        public StopTScanTouchProbeButtonCallbackRequest GetStopTScanTouchProbeButtonCallbackRequest()
        {
            return stopTScanTouchProbeButtonCallbackRequest;
        }
    }
}
