/*
 * Wraps a touch probe status response for COM. ConvertResponseCOM creates it from the result of
 * Process, and the client reads the tip diameter through GetTipDiameter.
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
    [Guid("8E7501A2-451A-4394-8171-984A4CFD082F")]
    [EventTrackingEnabled(true)]
    [@Description("CTScanTouchProbeGetStatusResponseCOM")]
    public class CTScanTouchProbeGetStatusResponseCOM : ITScanTouchProbeGetStatusResponseCOM, IResponseCOM
    {
        /// <summary>
        /// Assigned by ConvertResponseCOM, which only does so after a type match, so it is non-null
        /// on that path.
        /// </summary>
        public TScanTouchProbeGetStatusResponse tScanTouchProbeGetStatusResponse;

        /// <summary>
        /// Returns the typed response as its base Response for callers that hold only IResponseCOM.
        /// Unlike GetTipDiameter, it does not check for null.
        /// </summary>
        public Response GetResponse()
        {
            return GetTScanTouchProbeGetStatusResponse();
        }

        public TScanTouchProbeGetStatusResponse GetTScanTouchProbeGetStatusResponse()
        {
            return tScanTouchProbeGetStatusResponse;
        }

        /// <summary>
        /// Checks the field first, so a missing response fails with a NullReferenceException that
        /// names the field rather than a bare one from the property access.
        /// </summary>
        public double GetTipDiameter()
        {
            if (tScanTouchProbeGetStatusResponse == null)
            {
                throw new NullReferenceException("tScanTouchProbeGetStatusResponse cannot be null");
            }
            return tScanTouchProbeGetStatusResponse.TipDiameter;
        }
    }
}
