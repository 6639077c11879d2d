/*
 * Exposes opening and closing of Colin3D connections to COM clients by wrapping the Connection
 * API. Open and OpenColin3D connect to an endpoint and store the returned launcher or Colin3D
 * object in a new COM wrapper. The Close overloads take that object back out of the wrapper and
 * pass it to Connection.Close. OpenColin3D reuses a callback already held by the COM callback
 * wrapper, or else creates a CZEISSServer and stores it there, so later calls with the same
 * wrapper share one callback object. Timeouts arrive in seconds and are converted to TimeSpan.
 */
using System;
using System.Runtime.InteropServices;
using System.EnterpriseServices;
using Zenlelio.Colin3D.Api;
using Zenlelio.Colin3D.Api.Tools;
using Zenlelio.Colin3D.Launcher.Api;
using System.Windows.Forms;
using BrivaRo;

namespace BrivaRo
{
    /// <summary>
    /// Dual interface, so clients can call these methods both through the vtable and late-bound
    /// through IDispatch.
    /// </summary>
    [Guid("4A22E430-B5A2-443A-8A67-C379519AE529")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IConnectionCOM
    {
        void Close(IColin3DCOM proxy);

        void Close(IColin3DLauncherCOM proxy);

        IColin3DLauncherCOM Open(string endpointAddress, string bindingNamespace, object callback = null, double operationTimeout = 120);

        /// <summary>
        /// The operationTimeout default of 1200 seconds is twenty minutes, against 120 seconds for
        /// Open.
        /// </summary>
        IColin3DCOM OpenColin3D(string endpointAddress, string bindingNamespace = "http.//Zenlelio.com/colin3D/2014/07", IIColin3DCallbackCOM callback = null, double operationTimeout = 1200);

    }

    [Guid("7536EBFC-C208-4475-9784-3796D1704330")]
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
    [EventTrackingEnabled(true), Description("CConnectionCOM")]
    public class CConnectionCOM : ServicedComponent, IConnectionCOM
    {
        public void Close(IColin3DCOM proxy)
        {
            // Passing a null proxy throws NullReferenceException at this call, before
            // Connection.Close runs.
            Connection.Close<IColin3D>(proxy.GetColin3D());
        }

        public void Close(IColin3DLauncherCOM proxy)
        {
            Connection.Close<IColin3DLauncher>(proxy.GetLauncher());
        }

        public IColin3DLauncherCOM Open(string endpointAddress, string bindingNamespace, object callback = null, double operationTimeout = 120)
        {
            var iColin3DLauncherInstance = new CLauncherCOM
            {
                iColin3DLauncher = Connection.Open<IColin3DLauncher>(endpointAddress, bindingNamespace, callback, TimeSpan.FromSeconds(operationTimeout))
            };
            return iColin3DLauncherInstance;
        }

        public IColin3DCOM OpenColin3D(string endpointAddress, string bindingNamespace = "http.//Zenlelio.com/colin3D/2014/07", IIColin3DCallbackCOM callback = null, double operationTimeout = 1200)
        {
            var colin3DInstance = new CColin3DCOM();
            IColin3DCallback iColin3DCallback = null;

            // With a null callback, iColin3DCallback stays null and the connection opens with no
            // callback.
            if (callback != null)
            {
                if (callback.GetIColin3DCallback() != null)
                {
                    iColin3DCallback = callback.GetIColin3DCallback();
                }
                else
                {
                    // Storing the new CZEISSServer back in the wrapper makes the next OpenColin3D
                    // call with this wrapper take the reuse branch.
                    iColin3DCallback = new CZEISSServer();
                    callback.SetIColin3DCallback(iColin3DCallback);
                }
            }

            colin3DInstance.iColin3D = Connection.OpenColin3D(endpointAddress, bindingNamespace, iColin3DCallback, TimeSpan.FromSeconds(operationTimeout));
            return colin3DInstance;
        }
    }
}
