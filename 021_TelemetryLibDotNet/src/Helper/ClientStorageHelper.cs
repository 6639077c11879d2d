/*
 * Manages the per-product client configuration file kept under the telemetry workspace and keeps
 * it in step with the shared Utilities.Config. ReadConfig drives startup: it loads the main
 * configuration, checks and creates the workspace, and computes ClientDirPath and
 * ClientConfigFilePath. It then creates the client file if it is absent and copies the stored
 * values back into Utilities.Config. The Update methods change Utilities.Config and rewrite the
 * file encrypted through CryptoUtil, while the path helpers derive workspace locations. All state
 * is static, so the path fields are shared process-wide and stay null until UpdateClientDataPaths
 * sets them.
 */
using System;
using System.IO;
using TelemetryLib_DotNet.Models;

namespace TelemetryLib_DotNet.Helper
{
    class ClientStorageHelper
    {
        private static string ClientConfigFileName = "client.config.json";

        public static string TestFileName = "writetest.config";

        /// <summary>
        /// Evaluated once, when the type is first used.
        /// </summary>
        public static string ConfigFilePath = Utilities.AssemblyPath;

        public static string ClientDirPath = null;

        /// <summary>
        /// Set together with ClientDirPath by UpdateClientDataPaths; while it is null or empty,
        /// HasClientConfigFilePath is false and the read and write methods skip the file.
        /// </summary>
        public static string ClientConfigFilePath = null;

        #region Client Data Paths

        /// <summary>
        /// If no configuration is loaded yet, ReadConfig runs first so the paths exist and any
        /// stored client file has been merged. The new ClientID then overrides the merged value and
        /// the client file is rewritten. Failures are rethrown with only the message when no logger
        /// exists; otherwise they are logged and swallowed.
        /// </summary>
        public static void UpdateConfigWithClientID(ClientOptions options)
        {
            Serializer helper = new Serializer();
            TelemetryConfiguration config = null;
            string str = null;

            try
            {
                if (Utilities.Config == null)
                {
                    ReadConfig(options);
                    config = Utilities.Config;
                    // Update the ClientID.
                    config.ClientID = options.ClientID;
                    str = helper.SerializeToJSON(config);
                }
                else
                {
                    Utilities.Config.ClientID = options.ClientID;
                    config = Utilities.Config;
                    str = helper.SerializeToJSON(Utilities.Config);
                }

                UpdateClientConfig(config);

                CryptoUtil.EncryptString(str);
            }
            catch (Exception ex)
            {
                if (Utilities.Logger == null)
                {
                    throw new Exception(ex.Message);
                }
                else
                {
                    Utilities.Logger?.Error("Error updating configuration with Client ID " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Order matters: the workspace checks need Utilities.Config loaded, UpdateClientDataPaths
        /// needs the workspace, and the merge needs the client file path and file. An empty
        /// Workspace value throws here before any directory is created.
        /// </summary>
        public static void ReadConfig(AnalyticsManagerConfiguration options)
        {
            Utilities.UpdateConfigPath(options.ConfigPath);
            Utilities.Config = Utilities.ReadConfig();
            ValidateWorkspace();
            CreateWorkspaceDirectory();

            UpdateClientDataPaths(options.ProductName, options.ProductVersion);

            CreateClientDataFiles(Utilities.Config);
            MergeClientConfigWithTelemetryConfig();
        }

        /// <summary>
        /// Stores the IP in Utilities.Config and rewrites the client file; Utilities.Config must
        /// already be loaded. Errors go to the logger.
        /// </summary>
        public static void UpdateConfigWithIP(string IP)
        {
            Serializer helper = new Serializer();

            try
            {
                Utilities.Config.ClientIP = IP;
                _ = Utilities.AssemblyPath;
                string str = helper.SerializeToJSON(Utilities.Config);
                UpdateClientConfig(Utilities.Config);
                CryptoUtil.EncryptString(str);
            }
            catch (Exception ex)
            {
                Utilities.Logger.Error("Error updating Configuration. Error - " + ex.ToString());
            }
        }
     
        /// <summary>
        /// Creates the client directory when it is missing, then writes the client file only if it
        /// doesn't exist yet.
        /// </summary>
        public static void CreateClientDataFiles(TelemetryConfiguration configuration)
        {
            if (!Directory.Exists(ClientDirPath))
            {
                Directory.CreateDirectory(ClientDirPath);
            }
            CreateClientConfigFile(configuration);
        }

        public static void CreateClientConfigFile(TelemetryConfiguration configuration)
        {
            // An existing file is left untouched, so values saved earlier survive and are merged
            // back by MergeClientConfigWithTelemetryConfig.
            if (HasClientConfigFilePath() && (!File.Exists(ClientConfigFilePath)))
            {
                Console.WriteLine("===== Creating Version Config File =====");
                UpdateClientConfig(configuration);
            }
        }

        /// <summary>
        /// Writes only the ClientConfiguration subset of the settings as encrypted JSON, replacing
        /// the whole file. A null configuration or an unset path writes nothing.
        /// </summary>
        public static void UpdateClientConfig(TelemetryConfiguration configuration)
        {
            try
            {
                if (HasClientConfigFilePath() && configuration != null)
                {
                    ClientConfiguration clientConfiguration = ClientConfiguration.GetClientConfiguration(configuration);
                    Serializer _serializer = new Serializer();
                    string serializedConfig = CryptoUtil.EncryptString(_serializer.SerializeToJSON(clientConfiguration));
                   
                    File.WriteAllText(ClientConfigFilePath, serializedConfig);
                }
            }
            catch (Exception ex)
            {
                // Utilities.Logger is not available - so just re-throw exception.
                if (Utilities.Logger == null)
                {
                    throw new Exception(ex.Message);
                }
                else
                {
                    Utilities.Logger?.Error("Error updating configuration with Client ID " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Returns null when no path is set or when reading, decrypting or deserializing fails;
        /// failures are logged only if a logger exists.
        /// </summary>
        public static ClientConfiguration GetClientConfig()
        {
            ClientConfiguration clientConfiguration = null;
            if (HasClientConfigFilePath())
            {
                try
                {
                    Serializer _serializer = new Serializer();
                    string decryptedData = CryptoUtil.DecryptString(File.ReadAllText(ClientConfigFilePath));
                    clientConfiguration = _serializer.DeserializeFromJSON<ClientConfiguration>(decryptedData);
                }
                catch (Exception ex)
                {
                    Utilities.Logger?.Error("Error updating configuration with Client ID " + ex.ToString());
                }
            }
            return clientConfiguration;
        }


        /// <summary>
        /// Values from the client file overwrite the matching fields of the loaded configuration,
        /// so the file wins over the main config for TrackingID, AppSecret, Version, ClientID and
        /// ClientIP. Nothing changes if the file can't be read.
        /// </summary>
        public static void MergeClientConfigWithTelemetryConfig()
        {
            if (Utilities.Config != null && HasClientConfigFilePath())
            {
                Console.WriteLine("===== Merging Configurations =====");
                ClientConfiguration clietConfig = GetClientConfig();
                if (clietConfig != null)
                {
                    Utilities.Config.TrackingID = clietConfig.TrackingID;
                    Utilities.Config.AppSecret = clietConfig.AppSecret;
                    Utilities.Config.Version = clietConfig.Version;
                    Utilities.Config.ClientID = clietConfig.ClientID;
                    Utilities.Config.ClientIP = clietConfig.ClientIP;
                }
            }
        }

        public static bool HasClientConfigFilePath()
        {
            return !string.IsNullOrEmpty(ClientConfigFilePath);
        }
        #endregion
        /// <summary>
        /// With both arguments given, the paths are set only if the workspace directory exists;
        /// otherwise they keep their earlier values. If either argument is empty, each missing one
        /// falls back to the configured ApplicationName or Version. For example, product "App" with
        /// an empty version uses Config.Version.
        /// </summary>
        public static void UpdateClientDataPaths(string productName, string productVersion)
        {
            if(!String.IsNullOrEmpty(productName)  && !String.IsNullOrEmpty(productVersion))
            {
                if (ClientConfigDirExists(Utilities.Config.Workspace))
                {
                    ClientDirPath = GetDataDirectoryPath(productName, productVersion);
                    ClientConfigFilePath = GetClientConfigFilePath(ClientDirPath);
                }
            }
            else
            {
                string product = GetProductName(productName);
                string version = GetProductVersion(productVersion);
                ClientDirPath = GetDataDirectoryPath(product, version);
                ClientConfigFilePath = GetClientConfigFilePath(ClientDirPath);
            }

            Console.WriteLine("Dir : " + ClientDirPath);
            Console.WriteLine("Client File: " + ClientConfigFilePath);
        }

        /// <summary>
        /// Inserts the build directory between the workspace and the product unless it is empty or
        /// "production" in any case. With Workspace W, build "Production" gives W\App\1.0, while
        /// build "staging" gives W\staging\App\1.0.
        /// </summary>
        public static string GetDataDirectoryPath(string productName, string version)
        {
            if (string.IsNullOrEmpty(Utilities.Config.WorkspaceBuildDirectory)
                || Utilities.Config.WorkspaceBuildDirectory?.ToLower() == "production".ToLower())
            {
                return Path.Combine(Utilities.Config.Workspace, productName, version);
            }
            else
            {
                return Path.Combine(Utilities.Config.Workspace, Utilities.Config.WorkspaceBuildDirectory, productName, version);
            }
        }

        public static string GetProductName(string productName)
        {
            if (!String.IsNullOrEmpty(productName))
            {
                return productName;
            }
            return Utilities.Config.ApplicationName;
        }

        public static string GetProductVersion(string version)
        {
            if (!String.IsNullOrEmpty(version))
            {
                return version;
            }
            return Utilities.Config.Version;
        }

        public static string GetClientConfigFilePath(string copyDirPath)
        {
            return Path.Combine(copyDirPath, ClientConfigFileName);
        }

        /// <summary>
        /// An empty or null argument falls back to the assembly path.
        /// </summary>
        public static string GetConfigFilePath(string configPath)
        {
            if (!string.IsNullOrEmpty(configPath))
            {
                return configPath;
            }
            return Utilities.AssemblyPath;
        }

        public static bool ConfigFileExists(string configPath = null)
        {
            string path = GetConfigFilePath(configPath);
            // False for an empty path as well as for a missing file.
            return !String.IsNullOrEmpty(path) && System.IO.File.Exists(path);
        }

        public static bool ClientConfigDirExists(string copyDirPath)
        {
            return !string.IsNullOrEmpty(copyDirPath) && Directory.Exists(copyDirPath);
        }

        /// <summary>
        /// Gets Default Application Data Folder - Nothing But [C:\ProgramData\Mideren\Telemetry]
        /// </summary>
        /// <returns> string </returns>
        public static string GetDefaultApplicationDataFolder()
        {
            return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), DefaultFolderName);
        }

        public static string DefaultFolderName = Path.Combine("Mideren", "Telemetry");

        /// <summary>
        /// Needs ClientDirPath set first; Path.Combine throws on a null argument.
        /// </summary>
        public static string GetLogLocation()
        {
            return Path.Combine(ClientDirPath, "Log");
        }

        /// <summary>
        /// Probes by creating a randomly named file that is deleted on close. Any exception, such
        /// as denied access or a missing directory, returns false.
        /// </summary>
        public static bool IsDirWritable(string dirPath)
            {
                bool isValid = true;
                try
                {
                    using (File.Create(Path.Combine(dirPath, Path.GetRandomFileName()), 1, FileOptions.DeleteOnClose)) { }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    isValid = false;

                }
                return isValid;
            }

        /// <summary>
        /// Throws when Workspace is null or empty, so CreateWorkspaceDirectory and path building
        /// never get an empty root.
        /// </summary>
        internal static void ValidateWorkspace()
        {
            if (string.IsNullOrEmpty(Utilities.Config.Workspace))
            {
                throw new InvalidWorkspaceException("Invalid value for the workspace directive.");
            }
        }

        internal static void CreateWorkspaceDirectory()
        {
            if (!Directory.Exists(Utilities.Config.Workspace))
            {
                Directory.CreateDirectory(Utilities.Config.Workspace);
            }
        }
    }
}
