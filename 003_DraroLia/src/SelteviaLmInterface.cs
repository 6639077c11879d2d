/*
 * Declares static imports of functions exported by the native SelteviaLmDLL.dll, covering product
 * and module lists, host ids, item grab and ungrab, a general method selected by id, and start and
 * stop calls. Every import marshals strings as Unicode and uses the cdecl calling convention. The
 * library is loaded on the first call to any of them, so a missing DLL shows up then as
 * DllNotFoundException rather than at startup. Results come back as return values, out status
 * codes, filled StringBuilder buffers or filled arrays.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DraroLia
{
    public class SelteviaLmInterface
    {
        /// <summary>
        /// EntryPoint fixes the exported name, so the C# method can be renamed without breaking the
        /// binding. By default, bool results and arguments are marshalled as 4-byte Win32 BOOL
        /// values.
        /// </summary>
        [DllImport ("SelteviaLmDLL.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl, EntryPoint="SelteviaLMStartSrv")]
        public static extern bool SelteviaLMStartSrv (string iProductName, Int32 iIsServer, out Int32 oErrorStatus);

        /// <summary>
        /// The StringBuilder is passed as a writable native buffer of its current capacity. The
        /// caller must size it before the call to hold the longest text the library may write.
        /// </summary>
        [DllImport ("SelteviaLmDLL.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl, EntryPoint="SelteviaLmGetAllModules")]
        public static extern int SelteviaLmGetAllModules (string iProductName, StringBuilder oModulesList, out Int32 oErrorStatus);

        [DllImport ("SelteviaLmDLL.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl, EntryPoint="SelteviaLmGetModulesList")]
        public static extern int SelteviaLmGetModulesList (StringBuilder oModulesList, out Int32 oErrorStatus);

        [DllImport("SelteviaLmDLL.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, EntryPoint = "SelteviaLmGetProductsList")]
        public static extern int SelteviaLmGetProductsList(StringBuilder oProductList, out Int32 oErrorStatus);

        [DllImport ("SelteviaLmDLL.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl, EntryPoint="SelteviaLmGetHardwareHostids")]
        public static extern int SelteviaLmGetHardwareHostids (string iProductName, StringBuilder oHostidStr, out Int32 oErrorStatus);

        /// <summary>
        /// In C#, long is a 64-bit integer, so each element of oResp is 8 bytes wide on the native
        /// side. The array is passed for the library to fill in place.
        /// </summary>
        [DllImport ("SelteviaLmDLL.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl, EntryPoint="SelteviaLmGrabItem")]
        public static extern int SelteviaLmGrabItem (string iProductName, int iVersionNumber, string iItemName, bool iGrab, bool iSkip, long[] oResp, StringBuilder oGrabbedStr, string iUserGroupModuleList);

        [DllImport ("SelteviaLmDLL.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, EntryPoint = "SelteviaLmUnGrabItem")]
        public static extern int SelteviaLmUnGrabItem(string iProductName, int iVersionNumber, string iItemName, long[] oResp, string iLicenseFile);

        [DllImport ("SelteviaLmDLL.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl, EntryPoint="SelteviaLmUnGrabAllItems")]
        public static extern void SelteviaLmUnGrabAllItems (string iProductName, int iVersionNumber, out Int32 oErrorStatus);

        [DllImport ("SelteviaLmDLL.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl, EntryPoint="SelteviaLmGeneralMethod")]
        public static extern int SelteviaLmGeneralMethod(SelteviaLM_METHD_ID MethodId, string iProductName, int iVersionNumber, StringBuilder oVectorStr, out int oErrorStatus);
 
        [DllImport ("SelteviaLmDLL.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl, EntryPoint="AddClientList")]
        internal static extern bool AddClientList (Int32 msgErrorStatus);

        [DllImport ("SelteviaLmDLL.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl, EntryPoint="SelteviaLMStopSrv")]
        public static extern void SelteviaLMStopSrv ();

        [DllImport ("SelteviaLmDLL.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl, EntryPoint="SelteviaLmCheckVersionNumber")]
        public static extern bool SelteviaLmCheckVersionNumber (Int32 iVerNum, Int32 msgErrorStatus);

        [DllImport ("SelteviaLmDLL.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.Cdecl, EntryPoint="SelteviaLmAutoReturn")]
        public static extern bool SelteviaLmAutoReturn (string iProductName, string iLicFileName, string iUserKey, out Int32 oErrorStatus);

    }
}
