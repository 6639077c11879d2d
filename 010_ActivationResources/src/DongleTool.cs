using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace ActivationResources
{
    /// <summary>
    /// Runs the helper tools in the NGL folder beside this assembly and collects their results from
    /// values they write under HKCU\Software\SelteviaLM, clearing those values before and after each
    /// run.
    /// </summary>
    public class DongleTool
    {
        public const string NGL_DIR = "NGL";
        public const string FLEXNET_DIR = @"C:\ProgramData\FLEXnet";
        public const string NGL_TOOL_NAME = "NCompat.exe";
        public const string DONGLE_TOOL_NAME = "GSPlug.exe";
        public const string NGL_CODE_VALUE_NAME = "NGLCode";
        public const string PLUG_ID_VALUE_NAME = "PlugID";

        /// <summary>
        /// Returns the code the tool left in the registry, or null when the tool or the FLEXnet
        /// DDD* files are missing, the tool does not exit with 0, the key is absent, or anything
        /// throws.
        /// </summary>
        public static string GetNGLCode(bool fromDongle, string productID)
        {
            try
            {
                string nglCode = null;

                string toolName = fromDongle ? DONGLE_TOOL_NAME : NGL_TOOL_NAME;
                string executablePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string toolFullName = Path.Combine(executablePath, NGL_DIR, toolName);

                // verify that NGL tool exists
                if (!File.Exists(toolFullName))
                    return nglCode;

                // verify that C:\ProgramData\FLEXnet directory exists
                if (Directory.Exists(FLEXNET_DIR))
                {
                    // verify that there is a DDD* file in the C:\ProgramData\FLEXnet directory
                    if (Directory.EnumerateFiles(FLEXNET_DIR, "DDD*").Count() < 1)
                        return nglCode;
                }
                else
                {
                    // Without the FLEXnet directory the tool is never started, so the result is
                    // null.
                    return nglCode;
                }

                // cleanup the registry
                {
                    // The value is deleted before the run so a code left by an earlier run cannot
                    // be read back as this run's result.
                    string subKeyName = "Software\\SelteviaLM\\" + productID;

                    RegistryKey subKey = Registry.CurrentUser.OpenSubKey(subKeyName, true);
                    if (subKey != null)
                    {
                        if (subKey.GetValue(NGL_CODE_VALUE_NAME) != null)
                        {
                            subKey.DeleteValue(NGL_CODE_VALUE_NAME);
                        }

                        subKey.Close();
                        subKey = null;
                    }
                }

                // retrieve the NGL code by running the tool
                {
                    ProcessStartInfo info = new ProcessStartInfo();
                    info.FileName = Path.Combine(executablePath, NGL_DIR, toolName);
                    // The product ID is passed as the tool's only argument and also names the
                    // registry subkey read afterwards, so the two must match.
                    info.Arguments = productID;
                    info.WorkingDirectory = Path.Combine(executablePath, NGL_DIR);
                    info.CreateNoWindow = true;
                    info.WindowStyle = ProcessWindowStyle.Hidden;

                    Process proc = Process.Start(info);
                    // Blocks with no timeout until the tool exits; a hung tool hangs the caller.
                    proc.WaitForExit();

                    int exitCode = proc.ExitCode;

                    // The NCompat tool run from this workstation may not detect the dongle on
                    //  the machine the first time it is run, so let's just run it a second time
                    if (exitCode < -1 || exitCode > 5)
                    {
                        // Only one retry is made, and only for exit codes outside -1..5; the
                        // second exit code is used as it is.
                        proc = Process.Start(info);
                        proc.WaitForExit();
                        exitCode = proc.ExitCode;
                    }

                    // the NGL code will be stored in the registry if - 0
                    if (exitCode == 0)
                    {
                        // retrieve the NGL code from the registry
                        {
                            string subKeyName = "Software\\SelteviaLM\\" + productID;

                            RegistryKey subKey = Registry.CurrentUser.OpenSubKey(subKeyName, false);
                            if (subKey != null)
                            {
                                // A value that is not a string gives null here even when the exit
                                // code was 0.
                                nglCode = subKey.GetValue(NGL_CODE_VALUE_NAME) as string;

                                subKey.Close();
                                subKey = null;
                            }
                            else
                            {
                                // A missing key after a successful run returns null directly and
                                // skips the cleanup below.
                                return null;
                            }
                        }

                        // cleanup the registry
                        {
                            string subKeyName = "Software\\SelteviaLM\\" + productID;

                            RegistryKey subKey = Registry.CurrentUser.OpenSubKey(subKeyName, true);
                            if (subKey != null)
                            {
                                if (subKey.GetValue(NGL_CODE_VALUE_NAME) != null)
                                {
                                    subKey.DeleteValue(NGL_CODE_VALUE_NAME);
                                }

                                subKey.Close();
                                subKey = null;
                            }

                            // For SERVER products the whole product subkey is removed, not just
                            // the value; the false argument keeps a missing subkey from throwing.
                            if (productID.StartsWith("SERVER", StringComparison.InvariantCultureIgnoreCase))
                            {
                                subKeyName = "Software\\SelteviaLM\\";

                                RegistryKey key = Registry.CurrentUser.OpenSubKey(subKeyName, true);
                                if (key != null)
                                {
                                    key.DeleteSubKey(productID, false);
                                    key.Close();
                                    key = null;
                                }
                            }
                        }
                    }
                }

                // Still null when the exit code was not 0.
                return nglCode;
            }
            catch (Exception ex)
            {
                if (UseVerboseDebug())
                    MessageBox.Show("Exception checking NGL: " + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Returns true whenever the tool ran without an exception, even if it failed or wrote
        /// nothing, so plugID can be null when the result is true.
        /// </summary>
        public static bool GetPlugID(out string plugID)
        {
            plugID = null;

            try
            {
                string toolName = DONGLE_TOOL_NAME;
                string executablePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string toolFullName = Path.Combine(executablePath, NGL_DIR, toolName);

                // verify that dongle tool exists
                if (!File.Exists(toolFullName))
                    return false;

                // cleanup the registry
                {
                    // The plug ID sits directly under SelteviaLM, not under a product subkey.
                    string subKeyName = @"Software\SelteviaLM";

                    RegistryKey subKey = Registry.CurrentUser.OpenSubKey(subKeyName, true);
                    if (subKey != null)
                    {
                        if (subKey.GetValue(PLUG_ID_VALUE_NAME) != null)
                        {
                            subKey.DeleteValue(PLUG_ID_VALUE_NAME);
                        }

                        subKey.Close();
                        subKey = null;
                    }
                }

                // retrieve the Plug ID by running the tool
                {
                    ProcessStartInfo info = new ProcessStartInfo();
                    info.FileName = Path.Combine(executablePath, NGL_DIR, toolName);
                    // The value name doubles as the command-line argument that asks the tool for
                    // the plug ID.
                    info.Arguments = PLUG_ID_VALUE_NAME;
                    info.WorkingDirectory = Path.Combine(executablePath, NGL_DIR);
                    info.CreateNoWindow = true;
                    info.WindowStyle = ProcessWindowStyle.Hidden;

                    Process proc = Process.Start(info);
                    proc.WaitForExit();

                    int exitCode = proc.ExitCode;

                    // The tool run from this workstation may not detect the dongle on
                    //  the machine the first time it is run, so let's just run it a second time
                    if (exitCode < -1 || exitCode > 5)
                    {
                        proc = Process.Start(info);
                        proc.WaitForExit();
                        exitCode = proc.ExitCode;
                    }

                    // the Plug ID will be stored in the registry if - 0
                    if (exitCode == 0)
                    {
                        // retrieve the Plug ID from the registry
                        {
                            string subKeyName = @"Software\SelteviaLM";

                            RegistryKey subKey = Registry.CurrentUser.OpenSubKey(subKeyName, false);
                            if (subKey != null)
                            {
                                plugID = subKey.GetValue(PLUG_ID_VALUE_NAME) as string;

                                subKey.Close();
                                subKey = null;
                            }
                            else
                            {
                                // The only path after a run that reports false without an
                                // exception.
                                return false;
                            }
                        }

                        // cleanup the registry
                        {
                            string subKeyName = @"Software\SelteviaLM";

                            RegistryKey subKey = Registry.CurrentUser.OpenSubKey(subKeyName, true);
                            if (subKey != null)
                            {
                                if (subKey.GetValue(PLUG_ID_VALUE_NAME) != null)
                                {
                                    subKey.DeleteValue(PLUG_ID_VALUE_NAME);
                                }

                                subKey.Close();
                                subKey = null;
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                if (UseVerboseDebug())
                    MessageBox.Show("Exception checking dongle: " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Checks only that the dongle tool file exists; the NCompat tool is not considered.
        /// </summary>
        public static bool IsAvailable
        {
            get
            {
                string executablePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);       
                string ngl_path = Path.Combine (executablePath, NGL_DIR, DONGLE_TOOL_NAME);

                return File.Exists(ngl_path);
            }
        }

        /// <summary>
        /// True only when VerboseDebug under HKLM\SOFTWARE\elneTro\ES equals "PlusExtra", ignoring
        /// case. The 64-bit view is tried first; the first view that has the key decides, even when
        /// its value does not match. Any exception gives false.
        /// </summary>
        private static bool UseVerboseDebug()
        {
            try
            {
                // RegistryView.Default (or for that matter, RegistryView.Registry32) is not as reliable
                var regview = new[] { RegistryView.Registry64, RegistryView.Registry32 };

                foreach (RegistryView rv in regview)
                {
                    var localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, rv);
                    if (localKey == null)
                        continue;

                    string subKeyName = @"SOFTWARE\elneTro\ES";

                    RegistryKey subKey = localKey.OpenSubKey(subKeyName, false);
                    if (subKey != null)
                    {
                        string valueName = "VerboseDebug";

                        string valueStr = subKey.GetValue(valueName) as string;
                        return (!string.IsNullOrEmpty(valueStr) && valueStr.Equals("PlusExtra", StringComparison.InvariantCultureIgnoreCase));
                    }
                }
            }
            catch (Exception) { }
            return false;
        }
    }
}
