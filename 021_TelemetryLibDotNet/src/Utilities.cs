using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using TelemetryLib;
using TelemetryLib_DotNet.Helper;
using TelemetryLib_DotNet.Models;

namespace TelemetryLib_DotNet
{
    /// <summary>
    /// Process-wide telemetry state (config, logger, default parameters) and the batch sender
    /// that EventJob runs.
    /// </summary>
    internal static class Utilities
    {
        /// <summary>
        /// The config file used when the host gives no path: TelemetryConfig.json beside this
        /// assembly.
        /// </summary>
        public static string AssemblyPath { get; } = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "TelemetryConfig.json");

        public static TelemetryConfiguration Config { get; set; }

        public static LogBase Logger { get; set; }

        public static string DatabasePassword { get; } = "YOUR_DATABASE_PASSWORD";

        internal static Dictionary<string, object> DefaultParameters = new Dictionary<string, object>();

        public static void UpdateConfigPath(string configPath)
        {
            ClientStorageHelper.ConfigFilePath = ClientStorageHelper.GetConfigFilePath(configPath);
        }

        /// <summary>
        /// Reads the JSON config file set by UpdateConfigPath. A relative workspace is taken from
        /// the config file's directory.
        /// </summary>
        public static TelemetryConfiguration ReadConfig()
        {
            string configPath = Path.GetFullPath(ClientStorageHelper.ConfigFilePath);
            TelemetryConfiguration config = new Serializer().DeserializeFromJSON<TelemetryConfiguration>(File.ReadAllText(configPath));
            if (!string.IsNullOrEmpty(config?.Workspace))
            {
                config.Workspace = Path.Combine(Path.GetDirectoryName(configPath), config.Workspace);
            }
            return config;
        }

        /// <summary>
        /// formatClientID prefixes the domain for internal users (CommonHelper.GetFormattedClientID).
        /// </summary>
        public static void UpdateConfigWithClientID(string clientID, string configPath, bool formatClientID)
        {
            ClientStorageHelper.UpdateConfigWithClientID(new ClientOptions()
            {
                ClientID = formatClientID ? CommonHelper.GetFormattedClientID(clientID) : clientID,
                ConfigPath = configPath
            });
        }

        /// <summary>
        /// Adds a parameter that every logged event carries; false for an empty or repeated name.
        /// </summary>
        public static bool AddDefaultParameters(string name, object value)
        {
            if (string.IsNullOrWhiteSpace(name) || DefaultParameters.ContainsKey(name))
            {
                return false;
            }
            DefaultParameters.Add(name, value);
            return true;
        }

        /// <summary>
        /// EventBatchSize from the config; 50 when it is missing or not positive.
        /// </summary>
        public static int GetEventBatchSize()
        {
            return Config != null && Config.EventBatchSize > 0 ? Config.EventBatchSize : 50;
        }

        /// <summary>
        /// Sends one batch of cached events of the oldest version: authenticates with the
        /// collector, posts the batch and deletes it from the store (keeping the last licence
        /// event). When sending fails, the batch is put back for the next run.
        /// </summary>
        public static async Task SendEventBatch()
        {
            List<EventModel> eventBatch = null;
            try
            {
                string version = await EventLiteDB.GetFirstEventVersion();
                eventBatch = await EventLiteDB.ReadData(version);
                // A batch of only the kept licence event is not sent on its own.
                if (eventBatch == null || eventBatch.All(e => e.IsLicenseData))
                {
                    return;
                }

                JObject auth = JObject.Parse(await Post("auth", new AuthRequestPayload() { TrackingID = Config.TrackingID, AppSecret = Config.AppSecret, Version = version }, null));
                EventRequestPayload payload = new EventRequestPayload()
                {
                    events = eventBatch.Select(e => new CustomEvent()
                    {
                        name = e.Name,
                        clientId = e.ClientID,
                        sessionId = e.SessionID,
                        timestamp = e.EventDate,
                        parameters = e.Parameters?.Select(p => new Parameter() { name = p.Key, value = p.Value }).ToList()
                    }).ToList<CustomEvent>()
                };
                await Post("events", payload, (string)auth["token"]);
                await Logger.Information("Sent " + eventBatch.Count + " events of version " + version);

                List<EventModel> pending = await EventLiteDB.ReadAllEvents();
                EventLiteDB.DeleteEvents(eventBatch, pending != null && pending.Any(e => e.IsLicenseData));
                eventBatch = null;
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex);
            }
            finally
            {
                if (eventBatch != null && eventBatch.Count > 0)
                {
                    EventLiteDB.ResetPickedUpFlag(eventBatch);
                }
            }
        }

        private static async Task<string> Post(string path, object payload, string token)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                if (token != null)
                {
                    client.Headers[HttpRequestHeader.Authorization] = "Bearer " + token;
                }
                return await client.UploadStringTaskAsync(Config.CollectorUrl.TrimEnd('/') + "/" + path, new Serializer().SerializeToJSON(payload));
            }
        }
    }
}
