/*
 * Wraps a TScanStopTouchProbeDataAcquisitionRequest for COM. ConvertRequestCOM builds it, and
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
    [Guid("3A978BB0-8870-4C9F-91B2-AEF87C332B01")]
    [EventTrackingEnabled(true)]
    [@Description("CTScanStopTouchProbeDataAcquisitionRequestCOM")]
    public class CTScanStopTouchProbeDataAcquisitionRequestCOM : ITScanStopTouchProbeDataAcquisitionRequestCOM, IRequestCOM
    {
        /// <summary>
        /// Filled by ConvertRequestCOM after a type match. If it is unset, both getters yield null
        /// without a check.
        /// </summary>
        public TScanStopTouchProbeDataAcquisitionRequest tScanStopTouchProbeDataAcquisitionRequest;

        /// <summary>
        /// Upcasts the typed request to Request for code that holds only IRequestCOM.
        /// </summary>
        public Request GetRequest()
        {
            return GetTScanStopTouchProbeDataAcquisitionRequest();
        }

        public TScanStopTouchProbeDataAcquisitionRequest GetTScanStopTouchProbeDataAcquisitionRequest()
        {
            return tScanStopTouchProbeDataAcquisitionRequest;
        }
    }
}
