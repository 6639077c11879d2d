/*
 * Copies a .cml license file into a folder under the machine-wide application data folder and
 * reports the outcome as a CmlInstallResult. InstallLocal and InstallNetwork follow the same
 * steps. Each checks that the source exists, resolves and creates the target folder through
 * GetInstallDir or GetNetworkDir, adds an allow rule for the world SID to that folder, and copies
 * the file with overwrite. Each then clears the stored deactivation record for that file name
 * through RegistryUtil and judges success by whether the destination file exists. Every folder
 * path starts from LicenseDir, which creates its two folder levels each time it is read. The
 * install methods log their errors, show a message box only when verbose debugging is on, and
 * return a result code instead of throwing.
 */
using System;
using System.IO;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Windows;
using static System.Environment;

namespace ActivationResources
{
    public class CmlInstaller
    {
        /// <summary>
        /// Dialog filter fragment in "description|pattern" form with no description text, so
        /// callers prepend their own label; e.g. "License" + LIC_FILE_FILTER gives "License
        /// (*.cml)|*.cml".
        /// </summary>
        public const string LIC_FILE_FILTER = " (*.cml)|*.cml";
        /// <summary>
        /// ROOT_FOLDER_NAME and LIC_FILES_FOLDER_NAME are the two folder levels LicenseDir builds
        /// under the common application data folder; NETWORK_FOLDER_NAME is the shared subfolder
        /// used by GetNetworkDir.
        /// </summary>
        const string ROOT_FOLDER_NAME = "CLM";
        const string LIC_FILES_FOLDER_NAME = "LicFiles";
        const string NETWORK_FOLDER_NAME = "Network";
        /// <summary>
        /// IsLicenseFile compares this case-insensitively, so ".CML" and ".Cml" also match.
        /// </summary>
        const string LIC_FILE_EXTENSION = ".cml";

        /// <summary>
        /// Attempt to install a file to the local directory
        /// </summary>
        /// <param name="cmlPath"></param>
        /// <param name="productID"></param>
        /// <returns></returns>
        public static CmlInstallResult InstallLocal(string cmlPath, string productID)
        {
            // Each handled failure returns its own CmlInstallResult; any exception not caught
            // inside reaches the outer catch and yields GeneralException.
            try
            {
                // Check if source file exists
                if(!File.Exists(cmlPath))
                {
                    Log.WriteLine("CML Install Local failed: File does not exist at input path.");
                    if (Log.UseVerboseDebug) MessageBox.Show("CML Install failed: File does not exist at input path.", "ES-Exec");
                    return CmlInstallResult.InputNotFound;
                }

                // Get install directory
                string installDir = GetInstallDir(productID);
                // Only the file name is kept, so the license lands directly in the product folder
                // whatever folder it came from; e.g. D:\in\site.cml with product ID P1 gives
                // <LicenseDir>\P1\site.cml.
                string fileName = Path.GetFileName(cmlPath);
                string destFile = $"{installDir}{Path.DirectorySeparatorChar}{fileName}";

                // Check if directory exists or was created
                if(!Directory.Exists(installDir))
                {
                    Log.WriteLine("CML Install failed: Failed to create install directory.");
                    if (Log.UseVerboseDebug) MessageBox.Show("CML Install failed: Failed to create install directory.", "ES-Exec");
                    return CmlInstallResult.DirectoryCreateFailed;
                }

                // Set write permission on directory
                MakeDirectoryWritable(installDir);

                // Copy file over to final destination.
                try
                {
                    // Overwrite is true, so a license of the same name already in the folder is
                    // replaced; a copy error is only logged, and the destination existence check
                    // decides the result.
                    File.Copy(cmlPath, destFile, true);
                }
                catch (Exception ex)
                {
                    Log.WriteLine("Exception moving CML file: " + ex.Message);
                }
                // The deactivation record for this file name is cleared in both the registry and
                // the record file, whether or not the copy succeeded.
                RegistryUtil.DeleteEnryptKeyFromRegistry(fileName);
                RegistryUtil.DeleteEnryptKeyFromFile(fileName);

                // Check final destination exists
                if(!File.Exists(destFile))
                {
                    Log.WriteLine("CML file failed to install.");
                    if (Log.UseVerboseDebug) MessageBox.Show("CML file failed to install.", "ES-Exec");
                    return CmlInstallResult.FileInstallFailed;
                }
            
                // If we got all the way through, we are so very successful!
                return CmlInstallResult.Success;
            }
            catch(Exception ex)
            {
                Log.WriteLine("CML Install Local exception: " + ex.Message);
                if (Log.UseVerboseDebug) MessageBox.Show("Exception installing CML: " + ex.Message, "ES-Exec");
            }

            return CmlInstallResult.GeneralException;
        }

        /// <summary>
        /// Attempt to install a file to the network directory
        /// </summary>
        /// <param name="cmlPath"></param>
        /// <returns></returns>
        public static CmlInstallResult InstallNetwork(string cmlPath)
        {
            // Same sequence as InstallLocal, but the target is the shared network folder and no
            // product ID is involved.
            try
            {
                // Check if source file exists
                if (!File.Exists(cmlPath))
                {
                    Log.WriteLine("CML Install Network failed: File does not exist at input path.");
                    if (Log.UseVerboseDebug) MessageBox.Show("File does not exist at input path.", "ES-Exec");
                    return CmlInstallResult.InputNotFound;
                }

                // Get install directory
                string installDir = GetNetworkDir();
                string fileName = Path.GetFileName(cmlPath);
                // E.g. D:\in\site.cml gives <LicenseDir>\Network\site.cml.
                string destFile = $"{installDir}{Path.DirectorySeparatorChar}{fileName}";

                // Check if directory exists or was created
                if (!Directory.Exists(installDir))
                {
                    Log.WriteLine("CML Install failed: Failed to create network install directory.");
                    if (Log.UseVerboseDebug) MessageBox.Show("Failed to create network install directory.", "ES-Exec");
                    return CmlInstallResult.DirectoryCreateFailed;
                }

                // Set write permission on directory
                MakeDirectoryWritable(installDir);

                // Copy file over to final destination.
                try
                {
                    // As in InstallLocal, a copy error is only logged; the existence check below
                    // turns it into FileInstallFailed.
                    File.Copy(cmlPath, destFile, true);
                }
                catch (Exception ex)
                {
                    Log.WriteLine("Exception moving CML file to destination: " + ex.Message);
                }
                RegistryUtil.DeleteEnryptKeyFromRegistry(fileName);
                RegistryUtil.DeleteEnryptKeyFromFile(fileName);

                // Check final destination exists
                if (!File.Exists(destFile))
                {
                    Log.WriteLine("CML file failed to install.");
                    if (Log.UseVerboseDebug) MessageBox.Show("CML file failed to install.", "ES-Exec");
                    return CmlInstallResult.FileInstallFailed;
                }

                // If we got all the way through, we are so very successful!
                return CmlInstallResult.Success;
            }
            catch (Exception ex)
            {
                Log.WriteLine("CML Install Network exception: " + ex.Message);
                if (Log.UseVerboseDebug) MessageBox.Show("Exception installing network CML: " + ex.Message, "ES-Exec");
            }

            return CmlInstallResult.GeneralException;
        }

        /// <summary>
        /// Get install dir for product ID and version
        /// </summary>
        /// <param name="productID"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public static string GetInstallDir(string productID, string version = null)
        {
            // $(LicenseDir)/productID/version
            string productIDDir = $"{LicenseDir}{Path.DirectorySeparatorChar}{productID}";

            // Each level is created only if missing; a failed create is logged and the path is
            // still returned, so callers must check that it exists.
            if(!Directory.Exists(productIDDir))
            {
                try
                {
                    Directory.CreateDirectory(productIDDir); 
                }
                catch(Exception ex)
                {
                    Log.WriteLine("Failed to create directory: " + productIDDir + " - " + ex.Message);
                }
            }
            // With no version, the product folder itself is the install folder (InstallLocal uses
            // this form). E.g. product P1 gives <LicenseDir>\P1, and version "2" gives
            // <LicenseDir>\P1\2.
            if(version == null)
            {
                return productIDDir;
            }

            string installDir = $"{productIDDir}{Path.DirectorySeparatorChar}{version}";
            if (!Directory.Exists(installDir))
            {
                try
                {
                    Directory.CreateDirectory(installDir);
                }
                catch (Exception ex)
                {
                    Log.WriteLine("Failed to create directory: " + installDir + " - " + ex.Message);
                }
            }            
           
            return installDir;
        }

        /// <summary>
        /// Get install dir for network
        /// </summary>
        /// <returns></returns>
        public static string GetNetworkDir()
        {
            // $(LicenseDir)/Network
            string networkDir = $"{LicenseDir}{Path.DirectorySeparatorChar}{NETWORK_FOLDER_NAME}";

            // A failed create is only logged and the path is still returned; InstallNetwork
            // rechecks that it exists.
            if (!Directory.Exists(networkDir))
            {
                try
                {
                    Directory.CreateDirectory(networkDir);
                }
                catch (Exception ex)
                {
                    Log.WriteLine("Failed to create directory: " + networkDir + " - " + ex.Message);
                }
            }

            return networkDir;
        }

        /// <summary>
        /// Returns root directory for licenses
        /// </summary>
        public static string LicenseDir
        {
            // Both folder levels are resolved and created on every read, so each access can touch
            // the disk; creation errors are logged and the path is returned anyway.
            get
            {
                // CommonApplicationData is the machine-wide data folder shared by all users,
                // typically C:\ProgramData on Windows.
                string commonDir = Environment.GetFolderPath(SpecialFolder.CommonApplicationData);
                DirectoryInfo rootDir = new DirectoryInfo($"{commonDir}{Path.DirectorySeparatorChar}{ROOT_FOLDER_NAME}");

                // Create if does not exist
                try
                {
                    if(!rootDir.Exists)
                    {
                        rootDir.Create();
                    }
                }
                catch(Exception ex)
                {
                    Log.WriteLine("Failed to create directory: " + rootDir + " - " + ex.Message);
                }

                // FullName is absolute, and GetInstallDir and GetNetworkDir extend it with product
                // or network subfolders.
                DirectoryInfo licenseDir = new DirectoryInfo($"{rootDir.FullName}{Path.DirectorySeparatorChar}{LIC_FILES_FOLDER_NAME}");

                // Create if does not exists
                try
                {
                    if(!licenseDir.Exists)
                    {
                        licenseDir.Create();
                    }
                }
                catch(Exception ex)
                {
                    Log.WriteLine("Failed to create directory: " + licenseDir + " - " + ex.Message);
                }

                // Return license directory
                return licenseDir.FullName;
            }
        }

        /// <summary>
        /// Modify ACL on directory to allow everyone to write files
        /// </summary>
        /// <param name="dir"></param>
        public static void MakeDirectoryWritable(string dir)
        {
            try
            {
                // Reads the current ACL, adds one allow rule and writes the whole ACL back, so
                // existing rules are kept.
                DirectorySecurity sec = Directory.GetAccessControl(dir);
                // Add a new Access Rule to the ACL
                var everyoneIdentity = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                // The rule applies to the world SID and inherits to subfolders and files through
                // ContainerInherit and ObjectInherit, so licenses copied in later receive it. It
                // grants data, attribute, delete and read-permission rights, but not
                // ChangePermissions or TakeOwnership.
                sec.AddAccessRule(new FileSystemAccessRule(everyoneIdentity, FileSystemRights.ReadData | FileSystemRights.WriteData | FileSystemRights.AppendData | FileSystemRights.ReadExtendedAttributes | FileSystemRights.WriteExtendedAttributes | FileSystemRights.ExecuteFile | FileSystemRights.ReadAttributes | FileSystemRights.WriteAttributes | FileSystemRights.Delete | FileSystemRights.ReadPermissions | FileSystemRights.Synchronize,
                                                          InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None,
                                                          AccessControlType.Allow));
                Directory.SetAccessControl(dir, sec);
            }
            catch (Exception ex)
            {
                // A failure, such as lacking the right to change the ACL, is logged and the caller
                // carries on with the copy.
                Log.WriteLine("Exception in MakeDirectoryWritable: " + ex.Message);
                if (Log.UseVerboseDebug) MessageBox.Show("Exception in MakeDirectoryWritable: " + ex.Message, "ES-Exec");
            }
        }

        /// <summary>
        /// Check if given path is a *.cml file
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool IsLicenseFile(string path)
        {
            // Null, empty or whitespace paths, and paths where no file exists (including folders),
            // return false before the extension test.
            if(string.IsNullOrWhiteSpace(path))
            {
                return false;
            }
            if(!File.Exists(path))
            {
                return false;
            }
            return path.EndsWith(LIC_FILE_EXTENSION, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
