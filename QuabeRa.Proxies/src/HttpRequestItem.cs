using System.Linq;

namespace QuabeRa.Proxies
{
	/// <summary>
	/// A wrapper around the chilkat class CkHttpRequest
	/// </summary>
	public class HttpRequestItem
	{
		#region Variables

		/// <summary>
		/// Gets the request object from Chilkat
		/// </summary>
		private Chilkat.HttpRequest request = new Chilkat.HttpRequest(); 

		#endregion

		#region properties
		/// <summary>
		/// Gets the request as an object, you need to convert this to the
		/// Chilkat.HttpRequest object is you wish to manipulate its contents
		/// </summary>
		public object Request
		{
			// The object is shared, not copied; changes after casting affect this item.
			get { return this.request; }
		}

		/// <summary>
		/// Replaces the Content-Header at once. If a Content-Type header already exists,
		/// its value is first removed before the new value is added.
		/// </summary>
		public string ContentType
		{
			get { return this.request.ContentType; } set { this.request.ContentType = value; } }

		/// <summary>
		/// Adds a parameter to the request
		/// </summary>
		/// <param name="fieldName">the name of the parameter</param>
		/// <param name="fieldValue">the value of the parameter</param>
		public void AddPostParameter(string fieldName,string fieldValue)
		{
			// Parameters are sent in the body for POST or in the query for GET, depending on how
			// the request is sent.
			this.request.AddParam(fieldName, fieldValue);
		}

		/// <summary>
		/// The URI resource path.
		/// </summary>
		public string ResourcePath
		{
			get
			{
				return this.request.Path;
			}
			set
			{
				this.request.Path = value;
			}
		}

		/// <summary>
		/// The HTTP Verb or method used. The default value is "GET". In rare cases,
		/// there may be other HTTP Verbs used in HTTP requests, such as "WebDAV"
		/// (which is a set of proprietary Microsoft extensions to HTTP).
		/// </summary>
		public string HttpVerb
		{
			get
			{
				return this.request.HttpVerb;
			}
			set
			{
				this.request.HttpVerb = value;
			}
		}

		/// <summary>
		/// Gets the last error from Chilkat
		/// </summary>
		public string LastError
		{
			get { return this.request.LastErrorText; }
		}

		/// <summary>
		/// Number of parameters in the HttpRequest object as invoked by a GET or POST
		/// </summary>
		public int NumParam
		{
			get { return this.request.NumParams; }
		}

		/// <summary>
		/// Number of header lines in the HttpRequest object.
		/// </summary>
		public int NumHeaderFields
		{
			get { return this.request.NumHeaderFields; }
		}

		/// <summary>
		/// The HTTP version to be sent with requests. Allowed values are "1.0" and "1.1".
		/// </summary>
		public string HttpVersion
		{
			get { return this.request.HttpVersion; }
			// Only "1.0" and "1.1" are accepted.
			set { this.request.HttpVersion = value; }
		}

		/// <summary>
		/// A boolean to indicate of an HTTP request will include a character set header as default
		/// </summary>
		public bool IncludeCharSet
		{
			get { return this.request.SendCharset; }
			set { this.request.SendCharset = value; }
		}

		#endregion

		#region methods
		#region header logic

		/// <summary>
		/// Gets the value of a HeaderField Object
		/// </summary>
		/// <param name="name">The header name</param>
		/// <returns>The value of the header field</returns>
		public string GetHeaderField(string name)
		{
			return this.request.GetHeaderField(name);
		}

		/// <summary>
		/// Returns the name of a header in the header-fields list by its position
		/// (zero-based index) within the list of headers.
		/// </summary>
		/// <param name="index"> zero-based index of the header-field within the header-fields list</param>
		/// <returns>the name of the header field by its position</returns>
		public string GetHeaderName(int index)
		{
		  return  this.request.GetHeaderName(index);
		}
		/// <summary>
		/// Returns the value of a header-field in the header-fields list by its
		/// position(zero-based index) within the list of headers.
		/// </summary>
		/// <param name="index">the zero-based index of the header field within the list of headers</param>
		/// <returns>the value of the header field by its position</returns>
		public string GetHeaderValue(int index)
		{
			return request.GetHeaderValue(index);
		}

		#endregion
		#region Parameter Logic

		/// <summary>
		/// The value of a WWW GET parameter or POST parameter.
		/// </summary>
		/// <param name="name">the name of the parameter</param>
		/// <returns>the value of the parameter</returns>
		public string GetParameter(string name)
		{
		  return  this.request.GetParam(name);
		}
		/// <summary>
		/// Returns the parameter name by its position (0 based index)
		/// </summary>
		/// <param name="index">the position index</param>
		/// <returns>the name of the param</returns>
		public string GetParameterName(int index)
		{
		  return  this.request.GetParamName(index);
		}
		/// <summary>
		/// Returns the parameter value by its position (0 based index)
		/// </summary>
		/// <param name="index">The position of the param</param>
		/// <returns>The value of the param</returns>
		public string GetParameterValue(int index)
		{
		  return  this.request.GetParamValue(index);
		}
		#endregion

		#region Helper Methods

		public void SetParamFromUrl(string url)
		{
			// Fills the path and query parameters from the URL, replacing values set earlier.
			this.request.SetFromUrl(url);
		}

		#endregion

		#region Header add
		/// <summary>
		/// Adds a header to a HTTP Operation
		/// </summary>
		/// <param name="name">The name of the header</param>
		/// <param name="value">The value of the header</param>
		public void AddHeader(string name, string value)
		{
			// Any header can be added here, not only cookies.
			this.request.AddHeader(name, value);
		}

		#endregion

		#endregion

	}
}
