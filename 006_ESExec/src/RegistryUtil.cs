/*
 * Holds the registry and record-file helpers that the CML installer relies on. After a license
 * file is copied, DeleteEnryptKeyFromRegistry and DeleteEnryptKeyFromFile remove the deactivation
 * entry for that file name. Both take the entry's name from GetEncryptedKey, so they always agree
 * on it. UseVerboseDebug is queried by both classes before any error message box is shown.
 * InstallLocalRegistry and InstallNetworkRegistry record license folder paths under the current
 * user and local machine hives.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows;

using Microsoft.Win32;
using System.IO;

namespace ES_Exec
{
    public class RegistryUtil
    {
        /// <summary>
        /// Registry paths under which the license folder locations are stored, and the two
        /// locations searched for the verbose-debug switch.
        /// </summary>
        private const string CLM_LOCAL_REGISTRY = "SOFTWARE\\SelteviaLM";
        private const string REGISTRY_KEY_PATH = "SOFTWARE\\Mideren\\ES";
        private const string REGISTRY_KEY_LEGACY_PATH = "SOFTWARE\\elneTro\\ES";
        private const string VERBOSE_DEBUG_VALUE_NAME = "VerboseDebug";
        private const string VERBOSE_DEBUG_LEVEL_PLUSEXTRA = "PlusExtra";

        /// <summary>
        /// Deletes the current-user subkey named by the encoded file name; DeleteSubKeyTree throws
        /// when that subkey does not exist, and this and every other error are swallowed, so the
        /// call never reports anything.
        /// </summary>
        public static void DeleteEnryptKeyFromRegistry(string cmlName)
        {
            try
            {
                string encryptKeyName = GetEncryptedKey(cmlName);

                string deactivationRoot = "SOFTWARE\\pelreNorLicDeact";
                using (RegistryKey deactivationeKey = Registry.CurrentUser.OpenSubKey(deactivationRoot, true))
                {
                    // A missing deactivation root yields null here, which simply means there is
                    // nothing to delete.
                    if (deactivationeKey != null)
                        deactivationeKey.DeleteSubKeyTree(encryptKeyName);
                }
            }
            catch { }
        }

        /// <summary>
        /// Rewrites the hidden record file ldac.csf without the lines matching the encoded file
        /// name. It returns true when the file is absent, the name is not listed, or the rewrite
        /// was attempted. It returns false when reading fails or an outer exception occurs, such as
        /// a null name reaching the encoder.
        /// </summary>
        public static bool DeleteEnryptKeyFromFile(string cmlName)
        {
            try
            {
               string encryptKeyName = GetEncryptedKey(cmlName);

                string root = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                // This resolves to the same LicFiles folder that CmlInstaller.LicenseDir builds.
                string file = Path.Combine(root, "elneTro\\LicFiles\\ldac.csf");

                if (File.Exists(file))
                {
                    List<string> lines = new List<string>();
                    string line = null;
                    bool found = false;
                    try
                    {
                        using (StreamReader sr = new StreamReader(file))
                        {
                            while ((line = sr.ReadLine()) != null)
                            {
                                // A culture-sensitive, case-sensitive whole-line match; every
                                // matching line is dropped, so duplicates are all removed in one
                                // pass.
                                if (string.Compare(line, encryptKeyName) == 0)
                                    found = true;
                                else
                                    lines.Add(line);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        if (UseVerboseDebug())
                        {
                            MessageBox.Show("Exception reading deactivation record: " + e.Message, "ES-Exec");
                        }
                        return false;
                    }

                    // Nothing to remove, so the file is left untouched.
                    if (found == false)
                        return true;

                    // StreamWriter recreates the file, which Windows refuses for a hidden file, so
                    // the Hidden flag is cleared first and set again afterwards.
                    try
                    {
                        FileInfo fileInfo = new FileInfo(file);
                        fileInfo.Attributes &= ~FileAttributes.Hidden;
                    }
                    catch (Exception e)
                    {
                        if (UseVerboseDebug())
                        {
                            MessageBox.Show("Exception unhiding deactivation record: " + e.Message, "ES-Exec");
                        }
                    }

                    // A write failure is only shown in verbose mode; the method still returns true
                    // below.
                    try
                    {
                        using (StreamWriter sw = new StreamWriter(file))
                        {
                            foreach (string currentLine in lines)
                                sw.WriteLine(currentLine);
                        }
                    }
                    catch (Exception e)
                    {
                        if (UseVerboseDebug())
                        {
                            MessageBox.Show("Exception writing updated deactivation record: " + e.Message, "ES-Exec");
                        }
                    }

                    try
                    {
                        FileInfo fileInfo = new FileInfo(file);
                        fileInfo.Attributes |= FileAttributes.Hidden;
                    }
                    catch (Exception e)
                    {
                        if (UseVerboseDebug())
                        {
                            MessageBox.Show("Exception reading deactivation record: " + e.Message, "ES-Exec");
                        }
                    }
                }
                return true;
            }

            catch (Exception e)
            {
                if (UseVerboseDebug())
                {                    
                    MessageBox.Show("Exception deleting encrypt key: " + e.Message, "ES-Exec");
                }
            }
            
            return false;
        }

        /// <summary>
        /// Checks 64/32 bit hives, new and legacy keys for Value VerboseDebug:PlusExtra
        /// </summary>
        /// <returns>True if registry set for Verbose Debug</returns>
        public static bool UseVerboseDebug()
        {
            try
            {
                // Opening LocalMachine under both the 64-bit and 32-bit views covers values
                // written by either kind of process.
                List<RegistryKey> hives = new List<RegistryKey>();
                hives.Add(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64));
                hives.Add(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32));

                foreach (RegistryKey hive in hives)
                {
                    if (hive != null)
                    {
                        RegistryKey NewKey = hive.OpenSubKey(REGISTRY_KEY_PATH, false);
                        // GetValue returns null for a missing or non-string value, which never
                        // equals "PlusExtra", so only a string value matching it in any letter
                        // case enables verbose debugging.
                        if ((NewKey != null) &&
                            (VERBOSE_DEBUG_LEVEL_PLUSEXTRA.Equals(
                                NewKey.GetValue(VERBOSE_DEBUG_VALUE_NAME) as string,
                                StringComparison.InvariantCultureIgnoreCase)))
                        {
                            return true;
                        }
                    }
                }

                // The legacy path is consulted only after the newer path failed in both views.
                foreach (RegistryKey hive in hives)
                {
                    if (hive != null)
                    {
                        RegistryKey LegacyKey = hive.OpenSubKey(REGISTRY_KEY_LEGACY_PATH, false);
                        if ((LegacyKey != null) &&
                            (VERBOSE_DEBUG_LEVEL_PLUSEXTRA.Equals(
                                LegacyKey.GetValue(VERBOSE_DEBUG_VALUE_NAME) as string,
                                StringComparison.InvariantCultureIgnoreCase)))
                        {
                            return true;
                        }
                    }
                }
            }

            catch (Exception)
            {
                // not an issue if we can't open registry
            }

            // Any registry error ends up here, so debugging stays off rather than failing the
            // caller.
            return false;
        }
        /// <summary>
        /// Stores the local license folder under the current user, keyed by trimmed product ID and
        /// version; CreateSubKey opens an existing key, so a second call overwrites the path, and
        /// errors such as a null product ID propagate to the caller.
        /// </summary>
        static public void InstallLocalRegistry(string productID, string version, string localPath)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(CLM_LOCAL_REGISTRY + "\\" + productID.Trim() + "\\" + version.Trim());
            key.SetValue("LocalLicPath", localPath);
        }
        /// <summary>
        /// Writes under LocalMachine, which normally needs elevated rights; nothing here catches a
        /// failure.
        /// </summary>
        static public void InstallNetworkRegistry(string networkFolder)
        {
            RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\SelteviaLmServer");
            key.SetValue("SelteviaLmServerLicPath", networkFolder);
        }

        /// <summary>
        /// Produces the entry name shared by both deactivation lookups as the Base64 form of the
        /// name's UTF-8 bytes, so "a.cml" becomes "YS5jbWw="; the same name always gives the same
        /// result.
        /// </summary>
        private static string GetEncryptedKey(string cmlName)
        {
            string plainTextBytes = cmlName;
            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(plainTextBytes));
        }

    }
}
