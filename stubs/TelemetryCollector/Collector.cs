// Stand-in for the telemetry collector web service that TelemetryLib_DotNet sends its cached events
// to; the real service can't be reached here. It listens on 127.0.0.1 and takes:
//   POST /auth   {TrackingID, AppSecret, Version}      -> {"token": ...} (401 if a field is empty)
//   POST /events {"events": [...]} with "Authorization: Bearer <token>" -> {"received": n}
//                (401 for an unknown token, 400 without an events list)
// Every event it takes is kept (ReceivedEvents) and, when a file is given, appended to it as one
// JSON line, so a run can be checked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TelemetryCollector
{
    public class Collector : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly HashSet<string> tokens = new HashSet<string>();
        private readonly List<JObject> events = new List<JObject>();
        private readonly string receivedFile;

        public Collector(int port, string receivedFile = null)
        {
            this.receivedFile = receivedFile;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            Task.Run(() => Listen());
        }

        public JObject[] ReceivedEvents()
        {
            lock (events)
            {
                return events.ToArray();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                int status = 200;
                object answer;
                try
                {
                    answer = Handle(context.Request, ref status);
                }
                catch (JsonException ex)
                {
                    status = 400;
                    answer = new { error = ex.Message };
                }
                byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private object Handle(HttpListenerRequest request, ref int status)
        {
            JObject payload;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                payload = JObject.Parse(reader.ReadToEnd());
            }
            string path = request.Url.AbsolutePath.TrimEnd('/');
            if (request.HttpMethod == "POST" && path == "/auth")
            {
                if (new[] { "TrackingID", "AppSecret", "Version" }.Any(name => string.IsNullOrEmpty((string)payload[name])))
                {
                    status = 401;
                    return new { error = "TrackingID, AppSecret and Version are needed" };
                }
                string token = Guid.NewGuid().ToString("N");
                lock (tokens)
                {
                    tokens.Add(token);
                }
                Console.WriteLine("auth: " + payload["TrackingID"] + " version " + payload["Version"]);
                return new { token };
            }
            if (request.HttpMethod == "POST" && path == "/events")
            {
                string authorization = request.Headers["Authorization"] ?? "";
                lock (tokens)
                {
                    if (!authorization.StartsWith("Bearer ") || !tokens.Contains(authorization.Substring(7)))
                    {
                        status = 401;
                        return new { error = "unknown token" };
                    }
                }
                JArray batch = payload["events"] as JArray;
                if (batch == null)
                {
                    status = 400;
                    return new { error = "no events" };
                }
                lock (events)
                {
                    foreach (JObject ev in batch.OfType<JObject>())
                    {
                        events.Add(ev);
                        Console.WriteLine("event: " + ev["name"]);
                        if (receivedFile != null)
                        {
                            File.AppendAllText(receivedFile, ev.ToString(Formatting.None) + Environment.NewLine);
                        }
                    }
                }
                return new { received = batch.Count };
            }
            status = 404;
            return new { error = "not found" };
        }
    }
}
