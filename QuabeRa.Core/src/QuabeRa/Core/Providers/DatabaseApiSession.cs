using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web.Script.Serialization;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Interfaces;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Core.Providers
{
    /// <summary>
    /// The records of a form in one database of its web API, over HTTP and JSON: the records are at
    /// &lt;API address&gt;/&lt;database&gt;/&lt;form name without spaces&gt;, each a JSON object of
    /// the record's text properties and its "Id". GET lists them, POST adds one and answers it with
    /// its new Id; &lt;...&gt;/&lt;id&gt; is one record: GET reads, PUT replaces and DELETE
    /// removes it.
    /// </summary>
    public class DatabaseApiSession : IDatabaseApiSession
    {
        private readonly string address;
        private readonly JavaScriptSerializer serializer = new JavaScriptSerializer();

        public DatabaseApiSession(DatabaseFormObject form, ApiDatabaseObject database)
        {
            address = form.Api.Url.TrimEnd('/') + "/" + Uri.EscapeDataString(database.DatabaseName) + "/" + Uri.EscapeDataString(form.Name.Replace(" ", ""));
        }

        /// <summary>
        /// The form's records in the database, in a list of their type
        /// </summary>
        public IList GetObjects(Type objectType)
        {
            IList records = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(objectType));
            foreach (Dictionary<string, object> values in serializer.Deserialize<List<Dictionary<string, object>>>(Send("GET", address, null)))
            {
                records.Add(ToRecord(objectType, values));
            }
            return records;
        }

        public object GetObjectByKey(Type objectType, string id)
        {
            try
            {
                return ToRecord(objectType, serializer.Deserialize<Dictionary<string, object>>(Send("GET", RecordAddress(id), null)));
            }
            catch (WebException e) when ((e.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
            {
                return null;
            }
        }

        public void CreateObject(IApiObject record)
        {
            Dictionary<string, object> created = serializer.Deserialize<Dictionary<string, object>>(Send("POST", address, ToJson(record)));
            ((ApiObject)record).Id = (string)created["Id"];
        }

        public void UpdateObject(IApiObject record)
        {
            Send("PUT", RecordAddress(record.GetId()), ToJson(record));
        }

        public void DeleteObject(IApiObject record)
        {
            Send("DELETE", RecordAddress(record.GetId()), null);
        }

        private string RecordAddress(string id)
        {
            return address + "/" + Uri.EscapeDataString(id);
        }

        private static string Send(string method, string url, string body)
        {
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                return body == null && method == "GET" ? client.DownloadString(url) : client.UploadString(url, method, body ?? "");
            }
        }

        private static IEnumerable<PropertyInfo> Fields(Type objectType)
        {
            return objectType.GetProperties().Where(p => p.PropertyType == typeof(string) && p.CanWrite && p.Name != "Id");
        }

        private string ToJson(IApiObject record)
        {
            return serializer.Serialize(Fields(record.GetType()).ToDictionary(p => p.Name, p => p.GetValue(record, null)));
        }

        private object ToRecord(Type objectType, Dictionary<string, object> values)
        {
            ApiObject record = (ApiObject)objectType.CreateInstance();
            foreach (PropertyInfo property in Fields(objectType).Where(p => values.ContainsKey(p.Name)))
            {
                property.SetValue(record, values[property.Name] as string, null);
            }
            record.Id = values["Id"] as string;
            record.Session = this;
            return record;
        }
    }
}
