/*
 * Wraps a Colin3D API object so that COM clients can create, test and run requests through it. A
 * caller first sets the public iColin3D field. It then gets a request wrapper from CreateRequest
 * or CreateAndInitRequest and passes that wrapper to CanProcess or Process. On the way out,
 * ConvertRequestCOM and ConvertResponseCOM wrap API objects in a typed wrapper chosen by runtime
 * type, or in a generic one when no type matches. On the way back in, each wrapper's GetRequest
 * returns the underlying request to the API.
 */
using System;
using System.EnterpriseServices;
using System.Runtime.InteropServices;
using Description = System.EnterpriseServices.DescriptionAttribute;
using ClassInterfaceType = System.Runtime.InteropServices.ClassInterfaceType;
using Zenlelio.Colin3D.Api;
using Zenlelio.Colin3D.Api.Base;
using Zenlelio.Colin3D.Api.TScan;

namespace BrivaRo
{
    /// <summary>
    /// AutoDual gives COM clients a dual class interface, so the public members can be called
    /// through IDispatch or through the vtable. The fixed Guid keeps the CLSID stable across
    /// registrations.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("49E9806D-FECF-453E-B731-11B2B23C1175")]
    [EventTrackingEnabled(true)]
    [@Description("CColin3DCOM")]
    public class CColin3DCOM : IColin3DCOM
    {
        /// <summary>
        /// The owner must assign this before calling CanProcess, CreateRequest,
        /// CreateAndInitRequest or Process, because each of those throws NullReferenceException
        /// while it is null.
        /// </summary>
        public IColin3D iColin3D;
        /// <summary>
        /// Returns the field as it is, with no null check, so this yields null until the field is
        /// set.
        /// </summary>
        public IColin3D GetColin3D()
        {
            return iColin3D;
        }

        /// <summary>
        /// Unwraps the COM request with GetRequest and asks the API whether it can handle it. If
        /// the request argument itself is null, the call throws as soon as GetRequest is called on
        /// it.
        /// </summary>
        public bool CanProcess(IRequestCOM request)
        {
            if (iColin3D == null)
            {
                throw new NullReferenceException("iColin3D cannot be null");
            }
            return iColin3D.CanProcess(request.GetRequest());
        }

        /// <summary>
        /// Tests the runtime type of the request against each known type in turn, and the first
        /// match returns. A subtype must therefore be tested before its base type, or it would get
        /// the base type's wrapper. For example, a TScanTouchProbeGetStatusRequest becomes a
        /// CTScanTouchProbeGetStatusRequestCOM whose field holds that same object.
        /// </summary>
        public IRequestCOM ConvertRequestCOM(Request request)
        {
            if (request == null)
            {
                throw new NullReferenceException("Request cannot be null");
            }
            // Each "as" cast follows a matching "is" test, so inside these branches the wrapper's
            // field is never null.
            if (request is CreateProjectRequest)
            {
                return new CCreateProjectRequestCOM { createProjectRequest = request as CreateProjectRequest };
            }
            if (request is TScanActivateMeasurementModeRequest)
            {
                return new CTScanActivateMeasurementModeRequestCOM { tScanActivateMeasurementModeRequest = request as TScanActivateMeasurementModeRequest };
            }
            if (request is TScanDeactivateMeasurementModeRequest)
            {
                return new CTScanDeactivateMeasurementModeRequestCOM { tScanDeactivateMeasurementModeRequest = request as TScanDeactivateMeasurementModeRequest };
            }
            if (request is StartTScanScannerDataAcquisitionCallbackRequest)
            {
                return new CStartTScanScannerDataAcquisitionCallbackRequestCOM { startTScanScannerDataAcquisitionCallbackRequest = request as StartTScanScannerDataAcquisitionCallbackRequest };
            }
            if (request is StopTScanScannerDataAcquisitionCallbackRequest)
            {
                return new CStopTScanScannerDataAcquisitionCallbackRequestCOM { stopTScanScannerDataAcquisitionCallbackRequest = request as StopTScanScannerDataAcquisitionCallbackRequest };
            }
            if (request is TScanStartScannerDataAcquisitionRequest)
            {
                return new CTScanStartScannerDataAcquisitionRequestCOM { tScanStartScannerDataAcquisitionRequest = request as TScanStartScannerDataAcquisitionRequest };
            }
            if (request is TScanStopScannerDataAcquisitionRequest)
            {
                return new CTScanStopScannerDataAcquisitionRequestCOM { tScanStopScannerDataAcquisitionRequest = request as TScanStopScannerDataAcquisitionRequest };
            }
            if (request is TScanTouchProbeGetStatusRequest)
            {
                return new CTScanTouchProbeGetStatusRequestCOM { tScanTouchProbeGetStatusRequest = request as TScanTouchProbeGetStatusRequest };
            }
            if (request is TScanTrackerGetTemperatureInformationRequest)
            {
                return new CTScanTrackerGetTemperatureInformationRequestCOM { tScanTrackerGetTemperatureInformationRequest = request as TScanTrackerGetTemperatureInformationRequest };
            }
            if (request is TScanSetScannerMeasurementParametersRequest)
            {
                return new CTScanSetScannerMeasurementParametersRequestCOM { tScanSetScannerMeasurementParametersRequest = request as TScanSetScannerMeasurementParametersRequest };
            }
            if (request is TScanSetTouchProbeMeasurementParametersRequest)
            {
                return new CTScanSetTouchProbeMeasurementParametersRequestCOM { tScanSetTouchProbeMeasurementParametersRequest = request as TScanSetTouchProbeMeasurementParametersRequest };
            }
            if (request is StartTScanSensorPositionCallbackRequest)
            {
                return new CStartTScanSensorPositionCallbackRequestCOM { startTScanSensorPositionCallbackRequest = request as StartTScanSensorPositionCallbackRequest };
            }
            if (request is StopTScanSensorPositionCallbackRequest)
            {
                return new CStopTScanSensorPositionCallbackRequestCOM { stopTScanSensorPositionCallbackRequest = request as StopTScanSensorPositionCallbackRequest };
            }
            if (request is StartTScanTouchProbeButtonCallbackRequest)
            {
                return new CStartTScanTouchProbeButtonCallbackRequestCOM { startTScanTouchProbeButtonCallbackRequest = request as StartTScanTouchProbeButtonCallbackRequest };
            }
            if (request is StopTScanTouchProbeButtonCallbackRequest)
            {
                return new CStopTScanTouchProbeButtonCallbackRequestCOM { stopTScanTouchProbeButtonCallbackRequest = request as StopTScanTouchProbeButtonCallbackRequest };
            }
            if (request is StartTScanTouchProbeDataAcquisitionCallbackRequest)
            {
                return new CStartTScanTouchProbeDataAcquisitionCallbackRequestCOM { startTScanTouchProbeDataAcquisitionCallbackRequest = request as StartTScanTouchProbeDataAcquisitionCallbackRequest };
            }
            if (request is StopTScanTouchProbeDataAcquisitionCallbackRequest)
            {
                return new CStopTScanTouchProbeDataAcquisitionCallbackRequestCOM { stopTScanTouchProbeDataAcquisitionCallbackRequest = request as StopTScanTouchProbeDataAcquisitionCallbackRequest };
            }
            if (request is TScanStartTouchProbeDataAcquisitionRequest)
            {
                return new CTScanStartTouchProbeDataAcquisitionRequestCOM { tScanStartTouchProbeDataAcquisitionRequest = request as TScanStartTouchProbeDataAcquisitionRequest };
            }
            if (request is TScanStopTouchProbeDataAcquisitionRequest)
            {
                return new CTScanStopTouchProbeDataAcquisitionRequestCOM { tScanStopTouchProbeDataAcquisitionRequest = request as TScanStopTouchProbeDataAcquisitionRequest };
            }

            // A request whose type matches none of the tests above, including a plain Request,
            // gets the generic wrapper, which holds it only as a Request.
            return new CRequestCOM { request = request };
        }

        /// <summary>
        /// Uses the same first-match type test as ConvertRequestCOM. Only two response types get
        /// typed wrappers that expose their values, and every other response is wrapped as a plain
        /// Response.
        /// </summary>
        public IResponseCOM ConvertResponseCOM(Response response)
        {
            if (response == null)
            {
                throw new NullReferenceException("Response cannot be null");
            }
            if (response is TScanTouchProbeGetStatusResponse)
            {
                return new CTScanTouchProbeGetStatusResponseCOM { tScanTouchProbeGetStatusResponse = response as TScanTouchProbeGetStatusResponse };
            }
            if (response is TScanTrackerGetTemperatureInformationResponse)
            {
                return new CTScanTrackerGetTemperatureInformationResponseCOM { tScanTrackerGetTemperatureInformationResponse = response as TScanTrackerGetTemperatureInformationResponse };
            }

            return new CResponseCOM { response = response };
        }

        /// <summary>
        /// The API builds and initializes the request from its name and the given allocation. The
        /// result is then wrapped, so the caller gets the typed COM wrapper when one exists. If the
        /// API returns null, ConvertRequestCOM throws NullReferenceException.
        /// </summary>
        public IRequestCOM CreateAndInitRequest(string requestName, ParamAllocation initialization)
        {
            if (iColin3D == null)
            {
                throw new NullReferenceException("Colin3D cannot be null");
            }
            Request request = iColin3D.CreateAndInitRequest(requestName, initialization);
            return ConvertRequestCOM(request);
        }

        /// <summary>
        /// Works like CreateAndInitRequest but skips the initialization step, and the lookup by
        /// name is left to the API.
        /// </summary>
        public IRequestCOM CreateRequest(string requestName)
        {
            if (iColin3D == null)
            {
                throw new NullReferenceException("Colin3D cannot be null");
            }
            Request request = iColin3D.CreateRequest(requestName);
            return ConvertRequestCOM(request);
        }

        /// <summary>
        /// Unwraps the request, runs it through the API and wraps the response. A request wrapper
        /// whose field was never set passes null to the API here.
        /// </summary>
        public IResponseCOM Process(IRequestCOM request)
        {
            if (iColin3D == null)
            {
                throw new NullReferenceException("Colin3D cannot be null");
            }
            Response response = iColin3D.Process(request.GetRequest());
            return ConvertResponseCOM(response);
        }
    }
}
