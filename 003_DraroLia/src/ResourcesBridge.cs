/*
 * Finds a native string-resource library and reads localized UI strings from it by symbolic name,
 * and also reports version text for the executing assembly. Init must run first: it picks the
 * library path and fills the name-to-id table. The path is tried next to the assembly, then in a
 * registry-named subfolder, then in a current-culture folder, then in an "en" folder. GetString
 * maps a name to a numeric id and passes it with that path to LoadString, which calls the Win32
 * LoadLibrary and LoadString functions. All state is static and shared, and the two version
 * getters cache their result after the first successful computation.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Globalization;

namespace DraroLia
{
    public class ResourcesBridge
    {
        /// <summary>
        /// Cache for GetFullStampVersion; it stays null until the first successful read, and a null
        /// or empty value is recomputed on the next call.
        /// </summary>
        private static string FullStampVersion = null;
        /// <summary>
        /// Cache for GetStampVersion, filled and checked by the same null-or-empty rule.
        /// </summary>
        private static string StampVersion = null;

        /** Resources file name */
        public const String RESOURCES_FILE = "SelteviaLMRc.dll";

        /// <summary>
        /// Full path of the resources library chosen by Init; it is null until Init runs, so
        /// GetString depends on Init having been called.
        /// </summary>
        private static String ResFilePath; // removed readonly as it needs to be assigned from non-constructor method

        /* Resources file registry */
        private static String resSubKey = "SOFTWARE\\CLM\\LicServer";
        /// <summary>
        /// Value name read under the HKEY_LOCAL_MACHINE subkey above; its string content is used as
        /// a subfolder name relative to the assembly directory.
        /// </summary>
        private static String resKeyName = "Lang";

        /* Dictionary that contains the String id as a key and the id as a value */
        private static Dictionary<String, Int16> IdConverter = new Dictionary<String, Int16>();
        
        /* Win32 API call */
        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(String csPath);
        /* Win32 API call */
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int LoadString(IntPtr hInstance, int uID, StringBuilder lpBuffer, int nBufferMax);

        /// <summary>
        /// All members are static, so an instance carries no state; Init and the getters are called
        /// on the type itself.
        /// </summary>
        public ResourcesBridge()
        {
        }

        /***************************************************************
         * Function Name: Init
         * Purpose: Locates the resources file and initializes the String Ids
         * Inputs: NONE. 
         * Output: NONE.
         * Notes: 
         * Routines called: InitConverter
         * Status: Final
        ****************************************************************/
        public static void Init()
        {
            // Starts from the directory holding the executing assembly; every candidate path below
            // is built relative to it.
            String csCurrentPath = Assembly.GetExecutingAssembly().Location;
            csCurrentPath = Path.GetDirectoryName(csCurrentPath);
            // First candidate is the library directly beside the assembly; when it exists, no
            // registry or culture lookup happens.
            ResFilePath = Path.Combine(csCurrentPath, RESOURCES_FILE);

            // If SelteviaLMRc.dll does not exist in our current directory
            if (!File.Exists(ResFilePath))
            {
                // Second candidate is a subfolder named by a registry value under
                // HKEY_LOCAL_MACHINE.
                RegistryKey localMachine = Registry.LocalMachine;
                RegistryKey subKey = localMachine.OpenSubKey(resSubKey);
                String languageFolder = String.Empty;
                // A missing subkey leaves languageFolder empty, and the registry candidate is then
                // skipped.
                if (subKey != null)
                {
                    // A non-string value makes the cast throw, and the catch keeps languageFolder
                    // empty. A missing value yields null, which the check below also treats as
                    // absent.
                    try
                    {
                        languageFolder = (String)subKey.GetValue(resKeyName);
                    }
                    catch (Exception)
                    {
                    }
                }

                if (!String.IsNullOrEmpty(languageFolder))
                {
                    // For example, a registry value of "de" gives <assembly
                    // dir>\de\SelteviaLMRc.dll.
                    ResFilePath = Path.Combine(csCurrentPath, languageFolder, RESOURCES_FILE);
                }

                // Reached both when the registry gave no folder and when the registry-named folder
                // has no library.
                if (!File.Exists(ResFilePath))
                {
                    // get the current culture information
                    String sLang = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                    // ISO is the two letter ISO 639-1 language code

                    // initialize ResFilePath
                    ResFilePath = Path.Combine(csCurrentPath, sLang, RESOURCES_FILE);

                    // If the directory does not exist, then use English culture as default
                    if (!File.Exists(ResFilePath))
                    {
                        // Last fallback. The "en" path is assigned without checking that it
                        // exists, so ResFilePath is always non-null once Init returns. With
                        // culture fr and no fr folder, for example, the path becomes <assembly
                        // dir>\en\SelteviaLMRc.dll.
                        sLang = "en";
                        ResFilePath = Path.Combine(csCurrentPath, sLang, RESOURCES_FILE);
                    }
                }
            }

            // The table is filled whether or not a library file was found, so name lookups still
            // succeed even if the later loads return empty strings.
            InitConverter();
        }

        /***************************************************************
       * Function Name: InitConverter
       * Purpose: Initialize String Ids all in One place.
       * Inputs: NONE. 
       * Output: NONE.
       * Notes: 
       * Routines called: NONE
       * Status: Final
      ****************************************************************/
        private static void InitConverter()
        {
            // IDS_MONITOR
            IdConverter["IDS_MONITOR_EVENT_VIEWER"] = 20000;
            // Indexer assignment overwrites existing keys, so calling Init more than once refills
            // the table without the duplicate-key exception that Add would raise. Every id here
            // fits in Int16, whose maximum is 32767.
            IdConverter["IDS_MONITOR_VIEW_LOG"] = 20001;
            IdConverter["IDS_MONITOR_CONFIGURATION"] = 20002;
            IdConverter["IDS_MONITOR_CLIENTS_ACTIVITIES"] = 20003;
            IdConverter["IDS_MONITOR_ACCESS_ERRORS"] = 20004;
            IdConverter["IDS_MONITOR_SERVICE_PATH"] = 20005;
            IdConverter["IDS_MONITOR_SERVICE_PORT"] = 20006;
            IdConverter["IDS_MONITOR_LOG_FILE_PATH"] = 20007;
            IdConverter["IDS_MONITOR_LIC_INFO"] = 20008;
            IdConverter["IDS_MONITOR_SAVE_CONFIG"] = 20009;
            IdConverter["IDS_MONITOR_LV_NAME"] = 20010;
            IdConverter["IDS_MONITOR_LV_IP_PORT"] = 20011;
            IdConverter["IDS_MONITOR_LV_STATUS"] = 20012;
            IdConverter["IDS_MONITOR_LV_ACTION_TIME"] = 20013;
            IdConverter["IDS_MONITOR_LV_START_TIME"] = 20014;
            IdConverter["IDS_MONITOR_LV_MODULES"] = 20015;
            IdConverter["IDS_MONITOR_SHOW_CONNECTED_USERS"] = 20016;
            IdConverter["IDS_MONITOR_CLEAR"] = 20017;
            IdConverter["IDS_MONITOR_LV_ERROR_NAME"] = 20018;
            IdConverter["IDS_MONITOR_LV_ERROR_ID"] = 20019;
            IdConverter["IDS_MONITOR_LV_DESCRIPTION"] = 20020;
            IdConverter["IDS_MONITOR_LV_TIME"] = 20021;
            IdConverter["IDS_MONITOR_SERVICE_NOT_INSTALLED"] = 20022;
            IdConverter["IDS_MONITOR_SERVICE_INSTALLED"] = 20023;
            IdConverter["IDS_MONITOR_START"] = 20024;
            IdConverter["IDS_MONITOR_STOP"] = 20025;
            IdConverter["IDS_MONITOR_RESTART"] = 20026;
            IdConverter["IDS_MONITOR_START_TOOLTIP"] = 20027;
            IdConverter["IDS_MONITOR_STOP_TOOLTIP"] = 20028;
            IdConverter["IDS_MONITOR_RESTART_TOOLTIP"] = 20029;
            IdConverter["IDS_MONITOR_SERVER_TIME"] = 20030;
            IdConverter["IDS_MONITOR_SERVER_STATUS"] = 20031;
            IdConverter["IDS_MONITOR_TITLE"] = 20032;
            IdConverter["IDS_MONITOR_LV_PROD_NAME"] = 20033;
            IdConverter["IDS_MONITOR_GROUP_MGR_FILE_PATH"] = 20034;
            IdConverter["IDS_MONITOR_LAUNCH_GROUP_MGR"] = 20035;
            IdConverter["IDS_MONITOR_ACTIVATE_LICENSE"] = 20036;
            IdConverter["IDS_MONITOR_START_ERROR"] = 20037;
            IdConverter["IDS_MONITOR_STOP_ERROR"] = 20038;
            IdConverter["IDS_MONITOR_FATAL_ERROR"] = 20039;
            IdConverter["IDS_MONITOR_REMOVE_USER"] = 20040;  //Remove user
            IdConverter["IDS_MONITOR_ALLOW_BORROWING"] = 20041;  //Allow Borrowing
            IdConverter["IDS_MONITOR_MAX_DAYS_BORROWING"] = 20042;  //Max borrowing days allowed
            IdConverter["IDS_MONITOR_AUTHORIZED_USERS"] = 20043;

            // IDS_MONITOR_TOOLTIP
            IdConverter["IDS_MONITOR_EVENT_VIEWER_TOOLTIP"] = 20044;
            IdConverter["IDS_MONITOR_EVENT_VIEW_LOG_TOOLTIP"] = 20045;
            IdConverter["IDS_MONITOR_LIC_INFO_TOOLTIP"] = 20046;
            IdConverter["IDS_MONITOR_GROUP_MANAGER_TOOLTIP"] = 20047;
            IdConverter["IDS_MONITOR_REMOVE_USER_TOOLTIP"] = 20048;
            IdConverter["IDS_MONITOR_SAVE_CONFIG_TOOLTIP"] = 20049;
            IdConverter["IDS_MONITOR_MAX_DAYS_BORROWING_LIMIT"] = 20050;
            // Those 2 are used to result as combobox strings
            IdConverter["IDS_MONITOR_ALL_USERS_ALLOWED_BORROWING"] = 20051;
            IdConverter["IDS_MONITOR_LICENSE_BORROWING"] = 20052;

            // Ids rise by one within each block. A new entry needs an id present in the resource
            // library, or the Win32 LoadString finds nothing and GetString returns an empty
            // string.
            IdConverter["IDS_MONITOR_NO_LIC_FILES_ERROR"] = 20053;
            IdConverter["IDS_MONITOR_BORROWED_USERS"] = 20054;
            /*IDS_USER_NAME*/                     IdConverter["IDS_USER_NAME"]                     = 108;


            // IDS_GROUPS_MAIN
            IdConverter["IDS_GRP_GROUPS"] = 20100;
            IdConverter["IDS_GRP_USERS"] = 20101;
            IdConverter["IDS_GRP_BTN_OK"] = 20102;
            IdConverter["IDS_GRP_BTN_CANCEL"] = 20103;
            IdConverter["IDS_GRP_BTN_USERS_VIEW"] = 20104;
            IdConverter["IDS_GRP_MODULES"] = 20105;
            IdConverter["IDS_GRP_MAIN_TITLE"] = 20106;
            IdConverter["IDS_GRP_NOT_SET"] = 20107;

            // IDS_GROUPS_FORM
            IdConverter["IDS_GROUP_FORM_TITLE"]            = 20200;
            IdConverter["IDS_GROUP_FORM_BTN_ADD"]          = 20201;
            IdConverter["IDS_GROUP_FORM_DESC"]             = 20202;
            IdConverter["IDS_GROUP_NAME"]                  = 20203;
            IdConverter["IDS_GROUP_MODULES_VIEW_PROBLEM"]  = 20204;
            IdConverter["IDS_GROUP_LAUNCH_ERROR"]          = 20205;
            IdConverter["IDS_GROUP_MANAGER_VIEW_PROBLEM"]  = 20206;
            IdConverter["IDS_GROUP_GROUP_ALREADY_EXIST"]   = 20207;
            IdConverter["IDS_GROUP_USER_ALREADY_EXIST"]    = 20208;
            IdConverter["IDS_GROUP_USER_VIEW_PROBLEM"]     = 20209;
            IdConverter["IDS_GROUP_EXP_LIC_FOLDER_NOT_FOUND"] = 20210;
            IdConverter["IDS_GROUP_SELECT"]                = 20211;
            IdConverter["IDS_GROUP_USER_NAME"]             = 20212;
            IdConverter["IDS_GROUP_DESCRIPTION"]           = 20213;
            IdConverter["IDS_GROUP_GROUP_NAME"]            = 20214;
            IdConverter["IDS_GROUP_MODULE_NAME"]           = 20215;
            IdConverter["IDS_GROUP_DELETE_GROUP_WARNING"]  = 20216;
            IdConverter["IDS_GROUP_DELETE_MULTI_GROUP_WARNING"]    = 20217;
            IdConverter["IDS_GROUP_EXP_MODULE_LIST_EMPTY"] = 20218;
            IdConverter["IDS_GROUP_ADD_GROUP_TOOLTIP"]     = 20219;
            IdConverter["IDS_GROUP_EDIT_GROUP_TOOLTIP"]    = 20220;
            IdConverter["IDS_GROUP_REMOVE_GROUP_TOOLTIP"]  = 20221;
            IdConverter["IDS_GROUP_ADD_USERS_TOOLTIP"]     = 20222;
            IdConverter["IDS_GROUP_REMOVE_USERS_TOOLTIP"]  = 20223;
            IdConverter["IDS_GROUP_ADD_MODULES_TOOLTIP"]   = 20224;
            IdConverter["IDS_GROUP_REMOVE_MODULES_TOOLTIP"]= 20225;
            
            
            // IDS_ADD_USER_FORM
            IdConverter["IDS_ADDUSER_FORM_TITLE"] = 20300;
            IdConverter["IDS_ADDUSER_FORM_ADDUSER"] = 20301;
            IdConverter["IDS_ADDUSER_FORM_ADDUSERLIST"] = 20302;
            IdConverter["IDS_ADDUSER_FORM_USERNAME"] = 20303;

            //IDS_AUTHORIZED_BORROW_USERS_FORM
            IdConverter["IDS_AUTHORIZED_BORROW_USERS_FORM_TITLE"] = 20304;
            IdConverter["IDS_AUTHORIZED_BORROW_USERS_SEARCH"] = 20305;
            IdConverter["IDS_AUTHORIZED_BORROW_SELECT"] = 20306;
            IdConverter["IDS_AUTHORIZED_BORROW_FIRST_NAME"] = 20307;
            IdConverter["IDS_AUTHORIZED_BORROW_LAST_NAME"] = 20308;
            IdConverter["IDS_AUTHORIZED_BORROW_USER_NAME"] = 20309;
            IdConverter["IDS_AUTHORIZED_BORROW_PRINCIPAL_NAME"] = 20310;

            // IDS_VIEW_BORROWED_USERS_FORM
            IdConverter["IDS_BORROWED_USERS_TITLE"] = 20311;
            IdConverter["IDS_BORROWED_USERS_USER_NAME"] = 20312;
            IdConverter["IDS_BORROWED_USERS_LICENSE"] = 20313;
            IdConverter["IDS_BORROWED_USERS_PRODUCT_NAME"] = 20314;
            IdConverter["IDS_BORROWED_USERS_PRODUCT_VERSION"] = 20315;
            IdConverter["IDS_BORROWED_USERS_EXPIRATION_DATE"] = 20316;


            // IDS_REMOVE_USER_FORM 
            IdConverter["IDS_REMOVE_USER_FORM_TITLE"] = 20400;
            IdConverter["IDS_REMOVE_USER_FORM_REMOVEUSER"] = 20401;
            IdConverter["IDS_REMOVE_USER_WARNING"] = 20402;

            // IDS_INSTALLER
            IdConverter["IDS_INSTALLER_BROWSE"] = 21000;
            IdConverter["IDS_INSTALLER_INSTALL"] = 21001;
            IdConverter["IDS_INSTALLER_UNINSTALL"] = 21002;
            IdConverter["IDS_INSTALLER_REINSTALL"] = 21003;
            IdConverter["IDS_INSTALLER_MSI_INFO_0"] = 21004;
            IdConverter["IDS_INSTALLER_MSI_INFO_1"] = 21005;
            IdConverter["IDS_INSTALLER_MSI_INFO_2"] = 21006;
            IdConverter["IDS_INSTALLER_MSI_INFO_3"] = 21007;
            IdConverter["IDS_INSTALLER_MSI_INFO_4"] = 21008;
            IdConverter["IDS_INSTALLER_MSI_ERROR_1"] = 21009;
            IdConverter["IDS_INSTALLER_MSI_ERROR_2"] = 21010;
            IdConverter["IDS_INSTALLER_MSI_ERROR_3"] = 21011;
            IdConverter["IDS_INSTALLER_MSI_ERROR_4"] = 21012;
            IdConverter["IDS_INSTALLER_MSI_ERROR_5"] = 21013;
            IdConverter["IDS_INSTALLER_OLD_OS"] = 21014;
            IdConverter["IDS_INSTALLER_USER_NOT_ADMIN"] = 21015;
            // Block starts jump (20054 to 20100, 20225 to 20300, 20402 to 21000), leaving gaps in
            // this table. Callers pass the key names to GetString, not these numbers.
            IdConverter["IDS_INSTALLER_SERVER_ALREADY_INSTALLED"] = 21016;
        }// END InitConverter

        /***************************************************************
        * Function Name: GetString
        * Purpose: gets the cooresponding String to a string identifier
        * Inputs: 
        *   iName (string) - String identifier.
        * Output: The loaded String, or an empty String.
        * Notes: 
        * Routines called: LoadString
        * Status: Final
       ****************************************************************/
        public static String GetString(String iName)
        {
            // An unknown or null name makes the indexer throw, and any failure inside LoadString
            // lands in the same catch, so callers get a string rather than an exception. For
            // example, GetString("IDS_MONITOR_CLEAR") looks up 20017 and loads that resource from
            // ResFilePath.
            try
            {
                Int16 csId = IdConverter[iName];
                return LoadString(ResFilePath, csId);
            }
            catch
            {
                // An empty string serves as the not-found result, which matches what LoadString
                // returns for a missing resource.
                return "";
            }
        }// END GetString

        /***************************************************************
        * Function Name: LoadString
        * Purpose: Loads a String resource from a module
        * Inputs: 
        *   iModuleName (string) - Path of the resources module.
        *   iStringId (short) - Resource id of the String.
        * Output: The loaded String, or an empty String.
        * Notes: 
        * Routines called: NONE
        * Status: Final
       ****************************************************************/
        public static String LoadString(String iModuleName, Int16 iStringId)
        {
            // The Win32 LoadLibrary maps the file into the process and returns the module handle
            // used as the resource source for the lookup below.
            IntPtr hInst = LoadLibrary(iModuleName);

            StringBuilder sb = new StringBuilder();
            // The buffer holds 255 characters including the terminating null, so resources longer
            // than 254 characters come back truncated.
            sb.Capacity = 255;

            // The Win32 call returns the number of characters copied, so zero covers both a
            // missing resource and an empty one; both map to String.Empty.
            if (LoadString(hInst, iStringId, sb, 255) == 0)
            {
                return String.Empty;
            }

            return sb.ToString();
        }// END LoadString

        public static String GetFullStampVersion()
        {
            try
            {
                // Returns the cached value. A null or empty ProductVersion is not treated as
                // cached, so the file is read again on the next call.
                if (!String.IsNullOrEmpty(FullStampVersion))
                {
                    return FullStampVersion;
                }

                // Get the path of the assembly
                string csPath = Assembly.GetExecutingAssembly().Location;
                // Get the FileVersionInfo for the assembly file
                FileVersionInfo fvInfo = FileVersionInfo.GetVersionInfo(csPath);

                // ProductVersion comes from the file's version resource and is kept as it is,
                // without the major.minor shortening that GetStampVersion applies.
                FullStampVersion = fvInfo.ProductVersion;
                return FullStampVersion;
            }
            catch (Exception)
            {
                // A failure is not cached, so the next call retries the read.
                return String.Empty;
            }
        }

        public static String GetStampVersion()
        {
            try
            {
                if (!String.IsNullOrEmpty(StampVersion))
                {
                    return StampVersion;
                }

                // Get the AssemblyName

                // The AssemblyName would be:
                //      DraroLia, Version=11.8.0.0, Culture=neutral, PublicKeyToken=null
                string csAssembly = Assembly.GetExecutingAssembly().FullName;
                // Splitting on commas gives the simple name first and " Version=..." second. The
                // second fragment has a leading space, which the IndexOf below steps over.
                string[] aFragments = csAssembly.Split(new char[] {','} );
                // The version would be: Version=11.8.0.0
                string csVersion = aFragments[1];
                // The version number would be: 11.8.0.0 Find the "=" sign because it is before the number 11
                int idx = csVersion.IndexOf("=");
                // The text after "=" is split on dots into major, minor, build and revision parts.
                // With no "=" present, IndexOf returns -1 and Substring starts at 0.
                String[] versionFrag = csVersion.Substring(idx + 1).Split(new char[] {'.'} );
                // Add '0' padding to the minor number, so 8 becomes 0008
                versionFrag[1] = versionFrag[1].PadLeft(4, '0');
                // This version would be 11.0
                StampVersion = versionFrag[0] + "." + versionFrag[1].ToString().Substring(0, 1);

                // The result keeps the major number and only the first digit of the minor after
                // padding it to four digits. Minor 1234 gives 11.1. PadLeft never shortens, so
                // minor 12345 also gives 11.1, and any minor below 1000 gives .0.
                return StampVersion;
            }
            catch (Exception)
            {
                // A name with fewer than two comma fragments, or a version without a minor part,
                // throws an index exception that ends here as an empty string, which is not
                // cached.
                return String.Empty;
            }
        }        
    }
}
