/*
 * Wraps a StopTScanTouchProbeDataAcquisitionCallbackRequest for COM. CColin3DCOM.ConvertRequestCOM
 * creates it, and GetRequest returns the inner request when CanProcess or Process send it to the
 * API.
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
    [Guid("DFD00C58-EB94-4D1E-B729-913AD7BA4FDF")]
    [EventTrackingEnabled(true)]
    [@Description("CStopTScanTouchProbeDataAcquisitionCallbackRequestCOM")]
    public class CStopTScanTouchProbeDataAcquisitionCallbackRequestCOM : IStopTScanTouchProbeDataAcquisitionCallbackRequestCOM, IRequestCOM
    {
        /// <summary>
        /// Assigned by ConvertRequestCOM after a type match. Left unassigned, it makes both getters
        /// return null without a check.
        /// </summary>
        public StopTScanTouchProbeDataAcquisitionCallbackRequest stopTScanTouchProbeDataAcquisitionCallbackRequest;

        /// <summary>
        /// Upcasts to Request so that code holding only IRequestCOM can unwrap the request.
        /// </summary>
        public Request GetRequest()
        {
            return GetStopTScanTouchProbeDataAcquisitionCallbackRequest();
        }

        public StopTScanTouchProbeDataAcquisitionCallbackRequest GetStopTScanTouchProbeDataAcquisitionCallbackRequest()
        {
            return stopTScanTouchProbeDataAcquisitionCallbackRequest;
        }
    }
}
