using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ActivationResources
{
    /// <summary>
    /// Utility class for accessing the Seltevia LM client library functions. 
    /// We use DLLImport to access the library directly instead of having
    /// reference to the SelteviaLm.net.dll library because there are some 
    /// post-build events that create a dependency on the SelteviaLm.net. Because
    /// we just need a few functions, this is very easy.
    /// This is a modified version of v7 SelteviaUtils class.
    /// A wrapper to access the C functions in SelteviaLmServ.dll (part of CLM v8). 
    /// Performs other helpful LM operations.
    /// </summary>
    public class SelteviaUtils
    {
        const string SelteviaDllPath = "SelteviaLmServ.dll";

        const int MACHINE_KEY_SIZE = 24;
        const int DONGLE_ID_SIZE = 10;
        
        // V8 Native GetDongleID function dll import
        [DllImport(SelteviaDllPath, CharSet = CharSet.Auto)]
        static extern int GetDongleID([Out] StringBuilder oDongleID);

        [DllImport(SelteviaDllPath, CharSet=CharSet.Auto)]
        static extern int GetMachineKey([In, Out] StringBuilder oMachineKey);

        [DllImport(SelteviaDllPath, CharSet=CharSet.Auto)]
        static extern bool IsValidLicExists([In] string iProductName, [In] int iVersionNumber);

        [DllImport(SelteviaDllPath, CharSet=CharSet.Auto)]
        static extern int GetAdminIDs([In, Out] StringBuilder oIDs);

        /// <summary>
        /// Wrapper for the DLL GetDongleID function
        /// </summary>
        public static string DongleID
        {
            get
            {
                try
                {
                    StringBuilder dskey = new StringBuilder(DONGLE_ID_SIZE);

                    GetDongleID(dskey);

                    return dskey.ToString();
                }
                catch (Exception ex)
                {
                    Log.WriteLine("Exception getting DongleID: " + (Log.UseVerboseDebug ? ex.ToString() : ex.Message));
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// Wrapper for the DLL GetMachineKey function
        /// </summary>
        public static string MachineKey
        {
            get
            {
                StringBuilder machineKeyBuffer = new StringBuilder(MACHINE_KEY_SIZE);

                try
                {
                    GetMachineKey(machineKeyBuffer);
                }
                catch (NullReferenceException nullEx)
                {
                    // NullReferenceException occurs because passing StringBuilder, which is marshaled
                    // as LPWSTR, only works when you actually call GetMachineKey with a
                    // StringBuilder object and not when calling it from a .NET object
					if(Log.UseVerboseDebug)
                	{
	                    Log.WriteLine("Exception getting MachineKey: " + nullEx.Message);
    	            }
                }
                catch(Exception ex)
                {
                    Log.WriteLine("Exception getting MachineKey: " + (Log.UseVerboseDebug ? ex.ToString() : ex.Message));
                    return string.Empty;
                }
                return machineKeyBuffer.ToString();
            }
        }

        /// <summary>
        /// Wrapper for the DLL IsValidLicExists
        /// </summary>
        /// <param name="productName"></param>
        /// <param name="versionNumber"></param>
        /// <returns></returns>
        public static bool HasValidLicense(string productName, int versionNumber)
        {
            try
            {
                return IsValidLicExists(productName, versionNumber);
            }
            catch (Exception ex)
            {
                Log.WriteLine("Exception checking IsValidLicExists: " + (Log.UseVerboseDebug ? ex.ToString() : ex.Message));
                return false;
            }
        }
        /// <summary>
        /// Wrapper for the DLL GetDongleIDs
        /// </summary>
        /// <param name="dongleIDs"></param>
        /// <returns></returns>
        public static int GetDongleIDs(out string dongleIDs)
        {
            StringBuilder buffer = new StringBuilder(200);
            dongleIDs = string.Empty;
            try
            {
                int retVal = GetAdminIDs(buffer);
                dongleIDs = buffer.ToString();
                return retVal;
            }
            catch (Exception ex)
            {
                Log.WriteLine("Exception checking GetDongleIDs: " + (Log.UseVerboseDebug ? ex.ToString() : ex.Message));
                return -1;
            }
        }
    }
}
