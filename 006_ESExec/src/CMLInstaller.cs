/*
 * Copies a .cml license file into a per-machine folder tree and prepares that tree for use.
 * InstallLocal and InstallNetwork follow the same path. Each checks that the source exists and
 * resolves and creates the target folder through GetInstallDir or GetNetworkDir, both built on
 * LicenseDir. Each then opens the folder's permissions with MakeDirectoryWritable, copies with
 * overwrite, confirms the copy and asks RegistryUtil to clear any deactivation entry keyed by the
 * file name. Failures become a false result, with a message box only when RegistryUtil reports
 * verbose debugging.
 */
using System;
using System.Windows;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace ES_Exec
{
    public class CmlInstaller
    {
        /// <summary>
        /// Filter in the "label|pattern" form that file dialogs take.
        /// </summary>
        public const string LIC_FILE_FILTER = " (*.cml)|*.cml";
        private const string ROOT_FOLDER_NAME = "elneTro";
        private const string LIC_FILES_FOLDER_NAME = "LicFiles";
        private const string NETWORK_FOLDER_NAME = "Network";
        private const string LIC_FILE_EXTENSION = ".cml";

        /// <summary>
        /// Returns true only after the file is copied, confirmed on disk and its entry is gone from
        /// the deactivation record file; any exception, including one raised while creating
        /// folders, yields false.
        /// </summary>
        static public bool InstallLocal(string cmlPath, string productID, string version)
        {
            bool bInstall = true;
            try
            {
                if(File.Exists(cmlPath)==false)
                {
                    if (RegistryUtil.UseVerboseDebug())
                        MessageBox.Show("File does not exist at input path.","ES-Exec");

                    return false;
                }

                // For productID "P1", version "2.0" and cmlPath "C:\in\a.cml", the target becomes
                // LicenseDir\P1\2.0\a.cml.
                string dir = GetInstallDir(productID, version);
                string name = Path.GetFileName(cmlPath);
                string file = dir + Path.DirectorySeparatorChar + name;
                // GetInstallDir has already tried to create the folder, so this catches a creation
                // that did not take effect.
                if (Directory.Exists(dir) == false)
                {

                    if (RegistryUtil.UseVerboseDebug())
                        MessageBox.Show("Failed to create install directory.","ES-Exec");

                    return false;
                }

                MakeDirectoryWritable(dir);

                // Overwrite is allowed, so reinstalling a file with the same name replaces the
                // older copy.
                File.Copy(cmlPath, file, true);

                if (File.Exists(file) == false)
                {
                    if (RegistryUtil.UseVerboseDebug())
                        MessageBox.Show("CML file failed to install.", "ES-Exec");

                    return false;
                }

                // Both deactivation lookups use only the file name, so an entry for "a.cml" is
                // cleared whatever product or version it was installed under.
                RegistryUtil.DeleteEnryptKeyFromRegistry(name);

                // Unlike the registry step, a failure to rewrite the record file makes the install
                // report false even though the copy is already in place.
                if (!RegistryUtil.DeleteEnryptKeyFromFile(name))
                    return false;
            }

            catch (Exception e)
            {
                if (RegistryUtil.UseVerboseDebug())
                    MessageBox.Show("Exception installing CML: " + e.Message, "ES-Exec");
                return false;
            }
            return bInstall;
        }
        /// <summary>
        /// Same sequence as InstallLocal, but the target is the shared Network folder and the
        /// result of the record-file cleanup does not change the returned value.
        /// </summary>
        static public bool InstallNetwork(string cmlPath)
        {
            bool bInstall = true;
            try
            {
                if (File.Exists(cmlPath) == false)
                {
                    if (RegistryUtil.UseVerboseDebug())
                        MessageBox.Show("File does not exist at input path.", "ES-Exec");

                    return false;
                }

                string dir = GetNetworkDir();
                string name = Path.GetFileName(cmlPath);
                string file = dir + Path.DirectorySeparatorChar + name;
                 if (Directory.Exists(dir) == false)
                {

                    if (RegistryUtil.UseVerboseDebug())
                        MessageBox.Show("Failed to create network install directory.", "ES-Exec");

                    return false;
                }

                MakeDirectoryWritable(dir);

                File.Copy(cmlPath, file, true);

                if (File.Exists(file) == false)
                {
                    if (RegistryUtil.UseVerboseDebug())
                        MessageBox.Show("CML file failed to install.", "ES-Exec");

                    return false;
                }

                RegistryUtil.DeleteEnryptKeyFromRegistry(name);

                RegistryUtil.DeleteEnryptKeyFromFile(name);

            }

            catch (Exception e)
            {
                if (RegistryUtil.UseVerboseDebug())
                    MessageBox.Show("Exception installing network CML: " + e.Message, "ES-Exec");
                return false;
            }
            return bInstall;
        }

        /// <summary>
        /// Builds LicenseDir\productID\version, creating each level that is missing, and returns
        /// the version folder.
        /// </summary>
        static public string GetInstallDir(string productID, string version)
        {
            string prodDir = LicenseDir + Path.DirectorySeparatorChar + productID;
            if(Directory.Exists(prodDir)==false)
                Directory.CreateDirectory(prodDir);

            string versDir = prodDir + Path.DirectorySeparatorChar + version;
            if (Directory.Exists(versDir) == false)
                Directory.CreateDirectory(versDir);

            return versDir;
        }
        /// <summary>
        /// Returns LicenseDir\Network, creating it on first use.
        /// </summary>
        static public string GetNetworkDir()
        {
            string netDir = LicenseDir + Path.DirectorySeparatorChar + NETWORK_FOLDER_NAME;
            if (Directory.Exists(netDir) == false)
                Directory.CreateDirectory(netDir);

            return netDir;
        }
        /// <summary>
        /// Each read builds the path under the common application data folder (ProgramData on
        /// current Windows) and creates the root and LicFiles folders if they are missing, so
        /// callers can rely on the returned folder existing.
        /// </summary>
        static public string LicenseDir
        {
            get
            {
                string licenseFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                DirectoryInfo root = new DirectoryInfo(licenseFilesPath + Path.DirectorySeparatorChar + ROOT_FOLDER_NAME);

                if (root.Exists == false)
                    root.Create();

                DirectoryInfo licenseFiles = new DirectoryInfo(root.FullName + Path.DirectorySeparatorChar + LIC_FILES_FOLDER_NAME);
                if (licenseFiles.Exists == false)
                    licenseFiles.Create();

                return licenseFiles.FullName;
            }
        }
        /// <summary>
        /// Errors are only reported in verbose mode and never stop the install that calls this.
        /// </summary>
        static public void MakeDirectoryWritable(string dir)
        {
            try
            {  
                DirectorySecurity dirSecurity = Directory.GetAccessControl(dir);

                // WorldSid is the well-known Everyone group, so the rule applies to every account
                // on the machine.
                var allUsers = new SecurityIdentifier(WellKnownSidType.WorldSid, null);

                // ObjectInherit and ContainerInherit with PropagationFlags.None make the allow
                // rule apply to the folder itself and flow to every file and subfolder created in
                // it later; AddAccessRule adds to the existing rules rather than replacing them.
                dirSecurity.AddAccessRule(new FileSystemAccessRule
                  (allUsers, FileSystemRights.Modify |
                                  FileSystemRights.ReadAndExecute |
                                  FileSystemRights.ListDirectory |
                                  FileSystemRights.Read |
                                  FileSystemRights.Write |
                                  FileSystemRights.Delete |
                                  FileSystemRights.Synchronize,
                              InheritanceFlags.ObjectInherit |
                              InheritanceFlags.ContainerInherit,
                          PropagationFlags.None, AccessControlType.Allow));

                Directory.SetAccessControl(dir, dirSecurity);
            }
            catch (Exception e)
            {
                if (RegistryUtil.UseVerboseDebug())
                {
                    MessageBox.Show("Exception in MakeDirectoryWritable: " + e.Message, "ES-Exec");
                }
            }
        }

        /// <summary>
        /// Confirms path points to a <c>.cml</c> file that actually exists.
        /// </summary>
        /// <param name="path">File path to check.</param>
        /// <returns>True if path ends with <c>.cml</c> and the file exists on disk.</returns>
        public static bool IsLicenseFile(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) return false;
            if (!File.Exists(path)) return false;
            // Existence is checked before the extension, and the comparison ignores case, so
            // "A.CML" counts as a license file.
            return path.EndsWith(LIC_FILE_EXTENSION, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
