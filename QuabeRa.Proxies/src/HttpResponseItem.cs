namespace QuabeRa.Proxies
{
	/// <summary>
	/// A wrapper around the Chilkat Class CkHttpResponse
	/// </summary>
	public class HttpResponseItem
	{
		#region variables

		/// <summary>
		/// The Chilkat HttpObject
		/// </summary>
		private Chilkat.HttpResponse response;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the HttpResponseItem class.
		/// </summary>
		/// <param name="resp">The chilkat object</param>
		public HttpResponseItem(Chilkat.HttpResponse resp)
		{
			// The response may be null when the request failed, and every property then throws.
			this.response = resp;
		}

		/// <summary>
		/// Initializes a new instance of the HttpResponseItem class.
		/// </summary>
		public HttpResponseItem()
		{
			// An empty response, used before Response is assigned by SendPost.
			this.response = new Chilkat.HttpResponse();
		}
		#endregion

		#region properties
		/// <summary>
		/// Gets and sets the response item, if its Chilkat.HttpResponse!
		/// </summary>
		public object Response
		{
			get
			{
				return this.response;
			}
			set
			{
				// Any value that is not a Chilkat.HttpResponse throws InvalidCastException.
				this.response = (Chilkat.HttpResponse)value;
			}
		}

		/// <summary>
		/// The contents of the returned object HTML
		/// </summary>
		public string ReturnHtml
		{
			get { return this.response.BodyStr; }
		}
		/// <summary>
		/// Gets the return domain of the HTTP Response object
		/// </summary>
		public string ReturnDomain
		{
			get { return this.response.Domain; }
		}

		/// <summary>
		/// Gets the http response header
		/// </summary>
		public string ReturnHeader
		{
			get { return this.response.Header; }
		}

		/// <summary>
		/// The number of cookies found in a response object
		/// </summary>
		public int CookieQuantity
		{
			get { return this.response.NumCookies; }
		}

		/// <summary>
		/// The number of header lines found in a response object
		/// </summary>
		public int HeaderFieldQuantity
		{
			get { return this.response.NumHeaderFields; }
		}
		#endregion

		#region methods

		/// <summary>
		/// This method is used to save HTML responses when they are of type text/html
		/// </summary>
		/// <param name="filePath">the path to the file</param>
		/// <returns>True on success</returns>
		public bool SaveHtml(string filePath)
		{
			// Saves the raw body bytes unchanged, whatever the content type.
			return response.SaveBodyBinary(filePath);
		}

		#region Cookie helper methods

		/// <summary>
		/// Returns the cookie domain by position (0 based)
		/// </summary>
		/// <param name="index">the index to get the cookie by</param>
		/// <returns>The cookie domain</returns>
		public string GetIndivCookieDomain(int index)
		{
			return this.response.GetCookieDomain(index);
		}
		/// <summary>
		/// Returns the individual cookies expiry date by position (0 based)
		/// </summary>
		/// <param name="index">The index (position) of the cookie</param>
		/// <returns>The cookie expiration date as a string</returns>
		public string GetIndivCookieExpireDate(int index)
		{
			// Returns the expiry text as the server sent it, not parsed into a date.
			return this.response.GetCookieExpiresStr(index);
		}

		/// <summary>
		/// Gets the name of an individual cookie (by position)
		/// </summary>
		/// <param name="index">The position of the cookie (0 based)</param>
		/// <returns>The name of the cookie</returns>
		public string GetIndivCookieName(int index)
		{
			return response.GetCookieName(index);
		}

		/// <summary>
		/// Gets the name value of an individual cookie (By Position)
		/// </summary>
		/// <param name="index">The position of the cookie (0 bassed)</param>
		/// <returns>The value of the cookie</returns>
		public string GetIndivCookieValue(int index)
		{
			return this.response.GetCookieValue(index);
		}

		#endregion

		#region header field logic

		/// <summary>
		/// Returns the field value of a given field
		/// </summary>
		/// <param name="fieldName">the name of the field to retreive</param>
		/// <returns>The field value</returns>
		public string GetHeaderFieldValue(string fieldName)
		{
			return this.response.GetHeaderField(fieldName);
		}

		/// <summary>
		/// Returns the value of a header-field in the header-fields list by its
		/// position (zero-based index) within the list of headers.
		/// </summary>
		/// <param name="index">The zero-based index of the header within its filled</param>
		/// <returns>The value of the field header</returns>
		public string GetHeaderFieldValue(int index)
		{
		  return  this.response.GetHeaderValue(index);
		}
		/// <summary>
		/// Gets the header field name by its location
		/// </summary>
		/// <param name="index">The position of the field name</param>
		/// <returns>the string value of the HeaderFieldName</returns>
		public string GetHeaderFieldName(int index)
		{
		  return  this.response.GetHeaderName(index);
		}

		#endregion

		#endregion
	}
}
