/*
 * Removes the stored deactivation record for a license file name from two places: a subkey tree in
 * the current user's registry hive and one line in a hidden record file in the license folder.
 * Both places key the record by the Base64 form of the name's UTF-8 bytes. Failures are swallowed
 * or logged, so callers such as CmlInstaller carry on regardless.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ActivationResources
{
    public class RegistryUtil
    {       
        const string CLM_LOCAL_REGISTRY = @"SOFTWARE\SelteviaLM";
        /// <summary>
        /// Registry key where we save device id and install id
        /// </summary>
        const string REGISTRY_KEY_PATH = @"SOFTWARE\Mideren\ES";
        /// <summary>
        /// Legacy registry key path
        /// </summary>
        const string REGISTRY_KEY_LEGACY_PATH = @"SOFTWARE\elneTro\ES";
        /// <summary>
        /// Opens the fixed parent key writable and deletes the whole subtree named by the encoded
        /// key. A missing parent yields null and is skipped. A missing subkey makes
        /// DeleteSubKeyTree throw ArgumentException, which the empty catch absorbs.
        /// </summary>
        public static void DeleteEnryptKeyFromRegistry(string cmlName)
        {
            try
            {
                var encryptedKey = GetEncryptedKey(cmlName);
                string registrySubKey = @"SOFTWARE\pelreNorLicDeact";
                using (RegistryKey productRegKey = Registry.CurrentUser.OpenSubKey(registrySubKey, true))
                {
                    if (productRegKey != null)
                    {
                        productRegKey.DeleteSubKeyTree(encryptedKey);
                    }                   
                }
            }
            catch { }
        }

        public static void DeleteEnryptKeyFromFile(string cmlName)
        {
            try
            {
                var encryptedKey = GetEncryptedKey(cmlName);
                // Builds the same folder that CmlInstaller.LicenseDir returns, plus the record
                // file name.
                var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CLM", "LicFiles", "ldac.csf");
                if (File.Exists(path))
                {
                    var lines = new List<string>();
                    string line = null;

                    try
                    {
                        using (var reader = new StreamReader(path))
                        {
                            // Keeps every line that does not exactly match the encoded key,
                            // case-sensitively, so duplicate entries are all removed while other
                            // entries keep their order.
                            while ((line = reader.ReadLine()) != null)
                            {
                                if (String.Compare(line, encryptedKey) != 0)
                                    lines.Add(line);
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        Log.WriteLine("Exception reading deactivation record: " + ex.Message);
                        // Returning here leaves the file untouched, so a partial read is never
                        // written back.
                        return;
                    }
                    try
                    {
                        FileInfo fInfo = new FileInfo(path);
                        // Opening a hidden file for overwrite fails on Windows, so Hidden is
                        // cleared before writing and set back afterwards. The file is rewritten
                        // even when no line matched.
                        fInfo.Attributes = fInfo.Attributes & ~FileAttributes.Hidden;
                    }
                    catch(Exception ex)
                    {
                        Log.WriteLine("Exception unhiding deactivation record: " + ex.Message);
                    }
                    try
                    {
                        using (var writer = new StreamWriter(path))
                        {
                            foreach (var item in lines)
                            {
                                writer.WriteLine(item);
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        Log.WriteLine("Exception writing updated deactivation record: " + ex.Message);
                    }
                    try
                    {
                        FileInfo fInfo = new FileInfo(path);
                        fInfo.Attributes = fInfo.Attributes | FileAttributes.Hidden;
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLine("Exception reading deactivation record: " + ex.Message);
                    }
                }
            }
            catch(Exception ex)
            {
                Log.WriteLine("Exception deleting encrypt key: " + ex.Message);
            }
        }

        /// <summary>
        /// E.g. "a.cml" is the UTF-8 bytes 61 2E 63 6D 6C, which encode to "YS5jbWw="; the same
        /// name always gives the same key.
        /// </summary>
        private static string GetEncryptedKey(string cmlName)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(cmlName));
        }
    }
}
