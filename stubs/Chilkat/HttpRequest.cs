// Stand-in for Chilkat: an HTTP request being put together: verb, path, version, headers and
// parameters, which Http sends in the query or as a form body.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace Chilkat
{
    public class HttpRequest : ComponentBase
    {
        internal readonly List<KeyValuePair<string, string>> Headers = new List<KeyValuePair<string, string>>();
        internal readonly List<KeyValuePair<string, string>> Params = new List<KeyValuePair<string, string>>();

        public string HttpVerb { get; set; } = "GET";

        public string Path { get; set; } = "/";

        public string HttpVersion { get; set; } = "1.1";

        /// <summary>
        /// This stub always URL-encodes the parameters into the body, whatever this says. Chilkat
        /// sends them as separate parts when this is multipart/form-data.
        /// </summary>
        public string ContentType { get; set; } = "application/x-www-form-urlencoded";

        /// <summary>Whether the Content-Type names the charset (utf-8) the parameters are sent in.</summary>
        public bool SendCharset { get; set; }

        public int NumHeaderFields
        {
            get { return Headers.Count; }
        }

        public int NumParams
        {
            get { return Params.Count; }
        }

        public void AddHeader(string name, string value)
        {
            Headers.RemoveAll(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase));
            Headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public string GetHeaderField(string name)
        {
            return Headers.Where(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase)).Select(h => h.Value).FirstOrDefault();
        }

        public string GetHeaderName(int index)
        {
            return index >= 0 && index < Headers.Count ? Headers[index].Key : null;
        }

        public string GetHeaderValue(int index)
        {
            return index >= 0 && index < Headers.Count ? Headers[index].Value : null;
        }

        public void AddParam(string name, string value)
        {
            Params.Add(new KeyValuePair<string, string>(name, value));
        }

        public string GetParam(string name)
        {
            return Params.Where(p => p.Key == name).Select(p => p.Value).FirstOrDefault();
        }

        public string GetParamName(int index)
        {
            return index >= 0 && index < Params.Count ? Params[index].Key : null;
        }

        public string GetParamValue(int index)
        {
            return index >= 0 && index < Params.Count ? Params[index].Value : null;
        }

        /// <summary>Takes the path and the query parameters from a URL, replacing those set before.</summary>
        public void SetFromUrl(string url)
        {
            Uri uri = new Uri(new Uri("http://localhost/"), url);
            Path = uri.AbsolutePath;
            Params.Clear();
            foreach (string pair in uri.Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = pair.Split(new[] { '=' }, 2);
                AddParam(WebUtility.UrlDecode(parts[0]), parts.Length > 1 ? WebUtility.UrlDecode(parts[1]) : string.Empty);
            }
        }

        /// <summary>The parameters URL-encoded, as a query or a form body.</summary>
        internal string EncodedParams()
        {
            return string.Join("&", Params.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)));
        }
    }
}
