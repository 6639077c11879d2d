/*
 * Appends timestamped messages to a log file whose location is worked out again on every write.
 * The location comes from an override, a per-user registry value, a folder under common
 * application data chosen by ProductID, or the temp folder, in that order. Write creates the log
 * directory when needed and swallows every error, so logging can never throw into callers.
 * UseVerboseDebug separately reads a machine-wide flag from the current registry key and two older
 * key paths. Set ProductID or the LogPath override before logging, because later writes go to the
 * newly resolved path.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;

namespace ActivationResources
{
    public class Log
    {
        public const string REGISTRY_KEY_PATH = @"SOFTWARE\CLM\ES";
        public const string REGISTRY_KEY_LEGACY_PATH = @"SOFTWARE\elneTro\ES";
        public const string REGISTRY_KEY_LEGACY_PATH_V2 = @"SOFTWARE\Mideren\ES";
        public const string VERBOSE_DEBUG_VALUE_NAME = "VerboseDebug";
        public const string VERBOSE_DEBUG_LEVEL_PLUSEXTRA = "PlusExtra";
        public const string LOG_PATH_VALUE_NAME = "LogPath";
        public const string LOG_PATH_BASE = @"CLM\LicLogs";
        public const string LOG_PATH_MANAGER = @"LicenseManager";
        public const string LOG_FILENAME = "SelteviaLmLib.log";

        /// <summary>
        /// A shared static that selects the per-product log folder. Because the path is resolved on
        /// each write, changing it moves all later output to another folder.
        /// </summary>
        public static string ProductID = string.Empty;
        /// <summary>
        /// An empty string here means no override is in effect.
        /// </summary>
        private static string overrideLogPath = string.Empty;

        /// <summary>
        /// Opens the file in append mode on each call and closes it afterwards, creating the file
        /// if it does not exist. It adds no newline, so use WriteLine for separate entries. If the
        /// directory cannot be ensured, the message is silently dropped.
        /// </summary>
        public static void Write(string message)
        {
            try
            {
                string logPath = LogPath;
                if (!CheckDirExists(logPath))
                    return;

                DateTime now = DateTime.Now;
                // Fields are ordered day/month/year and then hour:minute:second.millisecond. Each
                // field is zero-padded, to two digits or to three for milliseconds, so 7 ms prints
                // as "007". A tab separates the timestamp and tool tag from the message.
                string gen_message = string.Format("{0:D2}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}.{6:D3} 3DSActivationTool\t {7}", now.Day, now.Month, now.Year, now.Hour, now.Minute, now.Second, now.Millisecond, message);
                using (StreamWriter sw = new StreamWriter(logPath, true))
                {
                    sw.Write(gen_message);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Appends the platform newline so that each message ends its own line.
        /// </summary>
        public static void WriteLine(string message)
        {
            Write(message + Environment.NewLine);
        }

        /// <summary>
        /// Resolution order: an explicit override, then LogPath under the current user's key
        /// (64-bit view first, then 32-bit), then ProgramData\CLM\LicLogs\&lt;ProductID or
        /// LicenseManager&gt;\SelteviaLmLib.log, and finally the temp folder.
        /// </summary>
        public static string LogPath
        {
            get
            {
                if (!string.IsNullOrEmpty(overrideLogPath))
                {
                    return overrideLogPath;
                }

                // Reads the current user's hive, trying the 64-bit view before the 32-bit view. A
                // non-string or empty value is skipped, while any non-empty string is returned as
                // is without validation.
                try
                {
                    List<RegistryKey> keys = new List<RegistryKey>();
                    keys.Add(RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64));
                    keys.Add(RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32));
                    foreach (RegistryKey key in keys)
                    {
                        if (null != key)
                        {
                            using (RegistryKey localKey = key.OpenSubKey(REGISTRY_KEY_PATH))
                            {
                                if (null != localKey)
                                {
                                    string value = localKey.GetValue(LOG_PATH_VALUE_NAME) as string;
                                    if (!string.IsNullOrEmpty(value))
                                        return value;
                                }
                            }
                        }
                    }

                }
                catch (Exception) { }

                try
                {
                    string commonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    // For example, with common application data at C:\ProgramData and ProductID
                    // empty, the result is
                    // C:\ProgramData\CLM\LicLogs\LicenseManager\SelteviaLmLib.log. A ProductID of
                    // "D2P" replaces LicenseManager with D2P.
                    if (!string.IsNullOrWhiteSpace(commonAppData) && Directory.Exists(commonAppData))
                    {
                        string logDir = Path.Combine(commonAppData, LOG_PATH_BASE);
                        if (!string.IsNullOrWhiteSpace(ProductID))
                        {
                            logDir = Path.Combine(logDir, ProductID);
                        }
                        else
                        {
                            logDir = Path.Combine(logDir, LOG_PATH_MANAGER);
                        }

                        return Path.Combine(logDir, LOG_FILENAME);
                    }
                }
                catch (Exception) { }

                // Reached when the registry gives no path and common application data is
                // unavailable or throws.
                return Path.Combine(Path.GetTempPath(), LOG_FILENAME);
            }
            // Assigning null or an empty string turns the override off and restores the normal
            // resolution order.
            set
            {
                overrideLogPath = value;
            }
        }

        /// <summary>
        /// Unlike LogPath, this reads the local machine hive. It checks the current key path in
        /// both views, then the V2 legacy path, then the oldest legacy path. The first match
        /// returns true, and any registry error yields false.
        /// </summary>
        public static bool UseVerboseDebug
        {
            get
            {
                try
                {
                    List<RegistryKey> keys = new List<RegistryKey>();
                    keys.Add(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64));
                    keys.Add(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32));
                    foreach (RegistryKey key in keys)
                    {
                        if (null != key)
                        {
                            using (RegistryKey localKey = key.OpenSubKey(REGISTRY_KEY_PATH))
                            {
                                // The value must be a string equal to "PlusExtra" ignoring case.
                                // For example, "plusextra" matches, while "Plus" or a DWORD value
                                // does not, because the `as` cast turns a non-string into null.
                                if ((null != localKey) && VERBOSE_DEBUG_LEVEL_PLUSEXTRA.Equals(localKey.GetValue(VERBOSE_DEBUG_VALUE_NAME) as string, StringComparison.InvariantCultureIgnoreCase))
                                    return true;
                            }
                        }
                    }

                    foreach (RegistryKey key in keys)
                    {
                        if (null != key)
                        {
                            using (RegistryKey localKey = key.OpenSubKey(REGISTRY_KEY_LEGACY_PATH_V2))
                            {
                                if ((null != localKey) && VERBOSE_DEBUG_LEVEL_PLUSEXTRA.Equals(localKey.GetValue(VERBOSE_DEBUG_VALUE_NAME) as string, StringComparison.InvariantCultureIgnoreCase))
                                    return true;
                            }
                        }
                    }

                    foreach (RegistryKey key in keys)
                    {
                        if (null != key)
                        {
                            using (RegistryKey localKey = key.OpenSubKey(REGISTRY_KEY_LEGACY_PATH))
                            {
                                if ((null != localKey) && VERBOSE_DEBUG_LEVEL_PLUSEXTRA.Equals(localKey.GetValue(VERBOSE_DEBUG_VALUE_NAME) as string, StringComparison.InvariantCultureIgnoreCase))
                                    return true;
                            }
                        }
                    }
                }
                catch (Exception) { }

                return false;
            }
        }

        /// <summary>
        /// Creates the directory when it is missing and then checks that it now exists. A path with
        /// no directory part, such as "app.log", gives an empty directory name, so the create call
        /// throws and the result is false.
        /// </summary>
        private static bool CheckDirExists(string logPath)
        {
            try
            {
                string dir = Path.GetDirectoryName(logPath);
                if (Directory.Exists(dir))
                    return true;

                Directory.CreateDirectory(dir);
                return Directory.Exists(dir);
            }
            catch (Exception) { }

            return false;
        }
    }
}
