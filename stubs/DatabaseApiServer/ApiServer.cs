// Stand-in for the web API server of API forms, which can't be had: it keeps the records of each
// database and form in memory and serves them the way DatabaseApiSession reads and writes them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

namespace DatabaseApiServer
{
    /// <summary>
    /// Serves /&lt;database&gt;/&lt;form&gt; (GET lists, POST adds and gives an Id) and
    /// /&lt;database&gt;/&lt;form&gt;/&lt;id&gt; (GET, PUT, DELETE; 404 when there is no such
    /// record), in JSON
    /// </summary>
    public class ApiServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Dictionary<string, Dictionary<string, object>>> forms = new Dictionary<string, Dictionary<string, Dictionary<string, object>>>();
        private readonly JavaScriptSerializer serializer = new JavaScriptSerializer();

        public ApiServer(int port)
        {
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Url { get; private set; }

        public static void Main(string[] args)
        {
            using (ApiServer server = new ApiServer(args.Length > 0 ? int.Parse(args[0]) : 8123))
            {
                Console.WriteLine("Serving " + server.Url + "; Enter stops.");
                Console.ReadLine();
            }
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                string[] path = context.Request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                lock (forms)
                {
                    Answer(context.Response, path.Length < 2 ? null : Records(path[0] + "/" + path[1]), path.Length > 2 ? path[2] : null, context.Request.HttpMethod, body);
                }
            }
        }

        private Dictionary<string, Dictionary<string, object>> Records(string form)
        {
            Dictionary<string, Dictionary<string, object>> records;
            if (!forms.TryGetValue(form, out records))
            {
                forms[form] = records = new Dictionary<string, Dictionary<string, object>>();
            }
            return records;
        }

        private void Answer(HttpListenerResponse response, Dictionary<string, Dictionary<string, object>> records, string id, string method, string body)
        {
            object result = null;
            if (records != null && id == null && method == "GET")
            {
                result = records.Values.ToList();
            }
            else if (records != null && id == null && method == "POST")
            {
                Dictionary<string, object> record = serializer.Deserialize<Dictionary<string, object>>(body);
                record["Id"] = Guid.NewGuid().ToString();
                records[(string)record["Id"]] = record;
                result = record;
            }
            else if (records != null && id != null && records.ContainsKey(id))
            {
                if (method == "PUT")
                {
                    records[id] = serializer.Deserialize<Dictionary<string, object>>(body);
                    records[id]["Id"] = id;
                }
                else if (method == "DELETE")
                {
                    records.Remove(id);
                }
                result = method == "DELETE" ? null : records[id];
            }
            else
            {
                response.StatusCode = 404;
            }
            byte[] json = Encoding.UTF8.GetBytes(serializer.Serialize(result));
            response.ContentType = "application/json";
            response.OutputStream.Write(json, 0, json.Length);
            response.Close();
        }

        public void Dispose()
        {
            listener.Stop();
            listener.Close();
        }
    }
}
