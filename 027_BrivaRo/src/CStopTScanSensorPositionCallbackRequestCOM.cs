/*
 * Wraps a StopTScanSensorPositionCallbackRequest for COM. ConvertRequestCOM creates it, and its
 * GetRequest lets CanProcess and Process pass the inner request back to the API.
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
    [Guid("82A1E924-B29D-4ED8-95CA-9E6CAEF93AB6")]
    [EventTrackingEnabled(true)]
    [@Description("CStopTScanSensorPositionCallbackRequestCOM")]
    public class CStopTScanSensorPositionCallbackRequestCOM : IStopTScanSensorPositionCallbackRequestCOM, IRequestCOM
    {
        /// <summary>
        /// Set by ConvertRequestCOM. It is not checked here, so both getters return null if it is
        /// unset.
        /// </summary>
        public StopTScanSensorPositionCallbackRequest stopTScanSensorPositionCallbackRequest;

        /// <summary>
        /// Returns the typed request as its base Request for callers that work only through
        /// IRequestCOM.
        /// </summary>
        public Request GetRequest()
        {
            return GetStopTScanSensorPositionCallbackRequest();
        }

        public StopTScanSensorPositionCallbackRequest GetStopTScanSensorPositionCallbackRequest()
        {
            return stopTScanSensorPositionCallbackRequest;
        }
    }
}
