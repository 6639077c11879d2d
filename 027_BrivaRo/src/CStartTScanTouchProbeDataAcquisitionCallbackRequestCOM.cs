/*
 * Wraps a StartTScanTouchProbeDataAcquisitionCallbackRequest for COM.
 * CColin3DCOM.ConvertRequestCOM creates it, and GetRequest returns the same inner request when
 * CanProcess or Process pass it to the API.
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
    [Guid("CC1EE68D-CBA0-4692-B023-6615F6196F8A")]
    [EventTrackingEnabled(true)]
    [@Description("CStartTScanTouchProbeDataAcquisitionCallbackRequestCOM")]
    public class CStartTScanTouchProbeDataAcquisitionCallbackRequestCOM : IStartTScanTouchProbeDataAcquisitionCallbackRequestCOM, IRequestCOM
    {
        /// <summary>
        /// Assigned by ConvertRequestCOM after a type match. If it is never assigned, both getters
        /// return null without any check.
        /// </summary>
        public StartTScanTouchProbeDataAcquisitionCallbackRequest startTScanTouchProbeDataAcquisitionCallbackRequest;

        /// <summary>
        /// Upcasts the typed request to Request, so code that holds only IRequestCOM can unwrap it
        /// without knowing the concrete type.
        /// </summary>
        public Request GetRequest()
        {
            return GetStartTScanTouchProbeDataAcquisitionCallbackRequest();
        }

        public StartTScanTouchProbeDataAcquisitionCallbackRequest GetStartTScanTouchProbeDataAcquisitionCallbackRequest()
        {
            return startTScanTouchProbeDataAcquisitionCallbackRequest;
        }
    }
}
