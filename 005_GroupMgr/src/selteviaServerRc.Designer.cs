using System.Drawing;
using System.Resources;

namespace Lormefen
{
    /// <summary>
    /// Strongly typed access to selteviaServerRc.resx: the monitor's fallback texts, its button images and
    /// the status bar icon.
    /// </summary>
    internal class selteviaServerRc
    {
        private static readonly ResourceManager resourceManager = new ResourceManager("Lormefen.selteviaServerRc", typeof(selteviaServerRc).Assembly);

        private static string S(string name) { return resourceManager.GetString(name); }

        private static Bitmap B(string name) { return (Bitmap)resourceManager.GetObject(name); }

        internal static string BtnClearText { get { return S("BtnClearText"); } }
        internal static string BtnReloadAccessibleDescription { get { return S("BtnReloadAccessibleDescription"); } }
        internal static string BtnReloadHelpText { get { return S("BtnReloadHelpText"); } }
        internal static string BtnStartAccessibleDescription { get { return S("BtnStartAccessibleDescription"); } }
        internal static string BtnStartHelpText { get { return S("BtnStartHelpText"); } }
        internal static string BtnStopAccessibleDescription { get { return S("BtnStopAccessibleDescription"); } }
        internal static string BtnStopHelpText { get { return S("BtnStopHelpText"); } }
        internal static string CbShowConnectedText { get { return S("CbShowConnectedText"); } }
        internal static string CmModuleCountText { get { return S("CmModuleCountText"); } }
        internal static string ColHeadActTimeText { get { return S("ColHeadActTimeText"); } }
        internal static string ColHeadDescText { get { return S("ColHeadDescText"); } }
        internal static string ColHeadErrIdText { get { return S("ColHeadErrIdText"); } }
        internal static string ColHeadIpText { get { return S("ColHeadIpText"); } }
        internal static string ColHeadNameText { get { return S("ColHeadNameText"); } }
        internal static string ColHeadStartTimeText { get { return S("ColHeadStartTimeText"); } }
        internal static string ColHeadStatusText { get { return S("ColHeadStatusText"); } }
        internal static string ColHeadTimeText { get { return S("ColHeadTimeText"); } }
        internal static string MnuExitText { get { return S("MnuExitText"); } }
        internal static string TabConfigText { get { return S("TabConfigText"); } }
        internal static string TabErrorsText { get { return S("TabErrorsText"); } }
        internal static string TabUsersText { get { return S("TabUsersText"); } }

        internal static Bitmap EventViewer { get { return B("EventViewer"); } }
        internal static Bitmap LicenseManager { get { return B("LicenseManager"); } }
        internal static Bitmap RemoveUser { get { return B("RemoveUser"); } }
        internal static Bitmap ViewLog { get { return B("ViewLog"); } }
        internal static Bitmap groups { get { return B("groups"); } }
        internal static Bitmap restart { get { return B("restart"); } }
        internal static Bitmap start { get { return B("start"); } }
        internal static Bitmap stop { get { return B("stop"); } }

        internal static Icon statusBarPanel2_Icon { get { return (Icon)resourceManager.GetObject("statusBarPanel2_Icon"); } }
    }
}
