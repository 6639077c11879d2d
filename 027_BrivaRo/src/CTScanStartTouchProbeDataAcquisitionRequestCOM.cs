/*
 * Wraps a TScanStartTouchProbeDataAcquisitionRequest for COM. CColin3DCOM.ConvertRequestCOM
 * creates it, and GetRequest returns the inner request when CanProcess or Process pass it to the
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
    [Guid("BC18278D-DE56-4583-82AD-2BDAEDA0A2B8")]
    [EventTrackingEnabled(true)]
    [@Description("CTScanStartTouchProbeDataAcquisitionRequestCOM")]
    public class CTScanStartTouchProbeDataAcquisitionRequestCOM : ITScanStartTouchProbeDataAcquisitionRequestCOM, IRequestCOM
    {
        /// <summary>
        /// Set by ConvertRequestCOM. Nothing here checks it, so both getters return null if it is
        /// unset.
        /// </summary>
        public TScanStartTouchProbeDataAcquisitionRequest tScanStartTouchProbeDataAcquisitionRequest;

        /// <summary>
        /// Returns the typed request as its base Request, so IRequestCOM callers need not know the
        /// concrete type.
        /// </summary>
        public Request GetRequest()
        {
            return GetTScanStartTouchProbeDataAcquisitionRequest();
        }

        public TScanStartTouchProbeDataAcquisitionRequest GetTScanStartTouchProbeDataAcquisitionRequest()
        {
            return tScanStartTouchProbeDataAcquisitionRequest;
        }
    }
}
