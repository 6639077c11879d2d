/*
 * Wraps a StartTScanSensorPositionCallbackRequest for COM. CColin3DCOM.ConvertRequestCOM creates
 * it, and its GetRequest lets CanProcess and Process hand the inner request back to the API.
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
    [Guid("B1154BA3-C969-4A0E-ADA0-87F7995C998A")]
    [EventTrackingEnabled(true)]
    [@Description("CStartTScanSensorPositionCallbackRequestCOM")]
    public class CStartTScanSensorPositionCallbackRequestCOM : IStartTScanSensorPositionCallbackRequestCOM, IRequestCOM
    {
        /// <summary>
        /// Set by ConvertRequestCOM. Nothing here checks it, so both getters return null if it is
        /// unset.
        /// </summary>
        public StartTScanSensorPositionCallbackRequest startTScanSensorPositionCallbackRequest;

        /// <summary>
        /// Returns the typed request as its base Request, so callers that hold only IRequestCOM
        /// need not know the concrete type.
        /// </summary>
        public Request GetRequest()
        {
            return GetStartTScanSensorPositionCallbackRequest();
        }

        public StartTScanSensorPositionCallbackRequest GetStartTScanSensorPositionCallbackRequest()
        {
            return startTScanSensorPositionCallbackRequest;
        }
    }
}
