/*
 * Wraps a StartTScanTouchProbeButtonCallbackRequest for COM. ConvertRequestCOM builds it, and
 * CanProcess and Process get the inner request back through GetRequest.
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
    [Guid("7C75FA32-9381-45B6-B1B2-3624393C0AE8")]
    [EventTrackingEnabled(true)]
    [@Description("CStartTScanTouchProbeButtonCallbackRequestCOM")]
    public class CStartTScanTouchProbeButtonCallbackRequestCOM : IStartTScanTouchProbeButtonCallbackRequestCOM, IRequestCOM
    {
        /// <summary>
        /// Filled by ConvertRequestCOM. It is unchecked here, so an unset field makes both getters
        /// return null.
        /// </summary>
        public StartTScanTouchProbeButtonCallbackRequest startTScanTouchProbeButtonCallbackRequest;

        /// <summary>
        /// Hands back the typed request as a plain Request, which is all the IRequestCOM callers in
        /// CColin3DCOM need.
        /// </summary>
        public Request GetRequest()
        {
            return GetStartTScanTouchProbeButtonCallbackRequest();
        }

        public StartTScanTouchProbeButtonCallbackRequest GetStartTScanTouchProbeButtonCallbackRequest()
        {
            return startTScanTouchProbeButtonCallbackRequest;
        }
    }
}
