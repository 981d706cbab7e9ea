using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;

namespace QuabeRa.Proxies
{
	/// <summary>
	/// A wrapper around the class CkHttp
	/// </summary>
	public class HttpItem
	{
		#region Variables

		/// <summary>
		/// The chilkat object
		/// </summary>
		protected Chilkat.Http http;

		/// <summary>
		/// This field is never read by the class; SocksVersion reads and writes the Chilkat setting
		/// instead.
		/// </summary>
		protected int SocketVersionNumber = 5;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the HttpItem class.
		/// </summary>
		public HttpItem()
		{
			this.http = new Chilkat.Http();
			if (!this.http.IsUnlocked()) this.http.UnlockComponent("YOUR-CHILKAT-UNLOCK-CODE");
			// "memory" keeps cookies in process memory rather than in files, so they are lost when
			// the object goes away.
			this.CookieDirectory = "memory";
			// Saving and sending cookies together lets a login session carry over between requests
			// on this instance.
			this.SaveCookies = true;
			this.SendCookies = true;
			this.AllowRedirects = true;
		}

		#endregion

		#region properties

		/// <summary>
		/// The login name for HTTP authentication.
		/// </summary>
		public string LoginName
		{
			get
			{
				return this.http.Login;
			}
			set
			{
				this.http.Login = value;
			}
		}

		/// <summary>
		/// The login password for HTTP authentication.
		/// </summary>
		public string LoginPassword
		{
			get
			{
				return this.http.Password;
			}
			set
			{
				this.http.Password = value;
			}
		}

		/// <summary>
		/// If a site requests Windows NT integrated authentication, this property
		/// holds the login domain for the authentication process.
		/// </summary>
		public string LoginAuthDomain
		{
			get
			{
				return this.http.LoginDomain;
			}
			set
			{
				this.http.LoginDomain = value;
			}
		}

		/// <summary>
		/// If this property is set to true, both NTLM and Basic authentication are
		/// pre-authenticated for all HTTP methods and URLs.
		/// Setting to false will disable NTLM authentication. Basic authentication
		/// (if specified by setting a Login and Password) will still work.
		/// </summary>
		public bool NTLMAuthentication
		{
			get
			{
				return this.http.NtlmAuth;
			}
			set
			{
				this.http.NtlmAuth = value;
			}
		}

		/// <summary>
		/// If this property is set to true, Kerberos authentication is attempted first.
		/// If the Kerberos fails, then NTLM is attempted.
		/// Note: setting this property to true has no effect when NtlmAuth is set to
		/// false.
		/// </summary>
		public bool NegotiateAuthentication
		{
			get
			{
				return this.http.NegotiateAuth;
			}
			set
			{
				this.http.NegotiateAuth = value;
			}
		}

		/// <summary>
		/// The proxy (ip address or domain name) to use when sending future HTTP and FTP requests.
		/// </summary>
		public string ProxyDomainUrl
		{
			get
			{
				return this.http.ProxyDomain;
			}
			set
			{
				this.http.ProxyDomain = value;
			}
		}

		/// <summary>
		/// Gets the port to use when connecting to the proxy when sending future HTTP/FTP requests.
		/// </summary>
		public int ProxyPortAddress
		{
			get
			{
				return this.http.ProxyPort;
			}
			set
			{
				this.http.ProxyPort = value;
			}
		}

		/// <summary>
		/// The login name to use when connecting to the proxy when sending future HTTP/FTP requests.
		/// </summary>
		public string ProxyLoginName
		{
			get
			{
				return this.http.ProxyLogin;
			}
			set
			{
				this.http.ProxyLogin = value;
			}
		}

		/// <summary>
		/// The login password to use when connecting to the proxy when sending future HTTP/FTP requests.
		/// </summary>
		public string ProxyLoginPassword
		{
			get
			{
				return this.http.ProxyPassword;
			}
			set
			{
				this.http.ProxyPassword = value;
			}
		}

		/// <summary>
		/// The IP address or domain name of the SOCKS host.
		/// </summary>
		public string SocksDomainUrl
		{
			get { return this.http.SocksHostname; }
			set { this.http.SocksHostname = value; }
		}

		/// <summary>
		/// The login name to use when connecting to the SOCKS proxy.
		/// </summary>
		public string SocksLoginName
		{
			get { return this.http.SocksUsername; }
			set { this.http.SocksUsername = value; }
		}

		/// <summary>
		/// The login password to use when connecting to the SOCKS proxy.
		/// </summary>
		public string SocksLoginPassword
		{
			get { return this.http.SocksPassword; }
			set { this.http.SocksPassword = value; }
		}
		/// <summary>
		/// The port on the SOCKS server where a TCP connection is made.
		/// </summary>
		public int SocksPort
		{
			get { return this.http.SocksPort; }
			set { this.http.SocksPort = value; }
		}

		/// <summary>
		/// Gets or sets the SOCK version number as a string
		/// </summary>
		public string SocksVersion
		{
			get
			{
				// Single throws if Chilkat holds a version not in SocketVersions.
				var version = SocketVersions.Single(s => s.Mode == this.http.SocksVersion);
				return version.Description;
			}
			set
			{
				// The description text must match an entry exactly, for example "Connect via a
				// SOCKS5 proxy" sets version 5.
				var version = SocketVersions.Single(s => s.Description == value);
				this.http.SocksVersion = version.Mode;
			}
		}

		/// <summary>
		/// The value for the HTTP User-Agent header field will be chosen to appear as
		/// Firefox.
		/// </summary>
		public bool MimicFirefox
		{
			get
			{
				return this.http.MimicFireFox;
			}
			set
			{
				this.http.MimicFireFox = value;
			}
		}

		/// <summary>
		/// The value for the HTTP User-Agent header field will be chosen to appear as
		/// the Internet Explorer MSIE version.
		/// </summary>
		public bool MimicInternetExplorer
		{
			get
			{
				return this.http.MimicIE;
			}
			set
			{
				this.http.MimicIE = value;
			}
		}
		/// <summary>
		/// Specifies whether to follow or not to follow when redirected to a new
		/// URL.
		/// </summary>
		public bool AllowRedirects
		{
			get { return this.http.FollowRedirects; }
			set { this.http.FollowRedirects = value; }
		}

		/// <summary>
		/// Sets the IP address to be used when making TCP connections from the
		/// local client computer.
		/// </summary>
		public string IpAddress
		{
			get
			{
				return this.http.ClientIpAddress;
			}
			set
			{
				this.http.ClientIpAddress = value;
			}
		}

		/// <summary>
		/// Gets or sets the directory to see where cookies are stored
		/// </summary>
		public string CookieDirectory
		{
			get
			{
				return this.http.CookieDir;
			}
			set
			{
				this.http.CookieDir = value;
			}
		}

		/// <summary>
		/// Gets or sets the flag to indicate whether cookies should be sent automatically along with requests
		/// </summary>
		public bool SendCookies
		{
			get
			{
				return this.http.SendCookies;
			}
			set
			{
				this.http.SendCookies = value;
			}
		}

		/// <summary>
		/// Gets and sets the flag to indicate whether cookies should be saved if found in
		/// the server response
		/// </summary>
		public bool SaveCookies {
			get { return this.http.SaveCookies; } 
			set { this.http.SaveCookies = value; }
		}

		/// <summary>
		/// Gets the list of possible socket versions
		/// </summary>
		public static IList<SocketVersion> SocketVersions = new List<SocketVersion>()
		{
		   new SocketVersion(){Mode=0,Description="No SOCKS proxy is used"},
		   new SocketVersion(){Mode=4,Description="Connect via a SOCKS4 proxy"},
		   new SocketVersion(){Mode=5,Description="Connect via a SOCKS5 proxy"}
		};

			#endregion

		#region Methods
		#region Meta-Data Logic

		/// <summary>
		/// Downloads the given URL to a local file.
		/// </summary>
		/// <param name="url">The full URL to download</param>
		/// <param name="localPath">local path to where the file will be saved</param>
		/// <returns>True on success</returns>
		public bool DownloadFile(string url, string localPath)
		{
			return this.http.Download(url, localPath);
		}

		/// <summary>
		/// Returns the HTML for a URL. This is just a convenience method that sends
		/// a GET method to the URL and returns the response body as a string.
		/// </summary>
		/// <param name="url">the full URL to the requested resource</param>
		/// <returns>The html as a string</returns>
		public string GetUrlHtml(string url)
		{
			return http.QuickGetStr(url);
		}
		
		/// <summary>
		/// Sends a HEAD request to the URL and returns the response
		/// </summary>
		/// <param name="url">the URL to get the header for</param>
		/// <returns>the html header object</returns>
		public HttpResponseItem GetHeader(string url)
		{
			// GetHead may return null on failure; the wrapper is still created and its properties
			// then fail on use.
			return new HttpResponseItem(http.GetHead(url));
		}

		/// <summary>
		/// This extracts the title from HTML content retrieved from the web
		/// </summary>
		/// <param name="html">The html</param>
		/// <returns>A string representing the Page title</returns>
		public string GetTitle(string html)
		{
			// Only the first title is returned; a title containing '<' does not match and yields
			// an empty string.
			Match match = Regex.Match(html, "<title>([^<]*)</title>", RegexOptions.Multiline | RegexOptions.IgnoreCase);
			if (match.Success == true)
			{
				return match.Groups[1].Value;
			}

			return "";
		}

		/// <summary>
		/// Parses HTML data for the Description in the Meta-Tags (only valid if the Meta is marked as being set to indicate Text/HTML responses)
		/// </summary>
		/// <param name="html">The HTML to parse out the information from</param>
		/// <returns>A string containing the description</returns>
		public string GetMetaDescription(string html)
		{
			// Matches only this exact attribute order and quoting with no space before '>', so
			// other valid HTML forms yield an empty string.
			Match match = Regex.Match(html,
					"<meta name=\"description\" content=\"([^<]*)\">", RegexOptions.Multiline |
					RegexOptions.IgnoreCase);
			if (match.Success == true)
			{
				return match.Groups[1].Value;
			}
			return "";
		}
		/// <summary>
		/// Parses the Meta-Keywords from HTML data (only valid if Text/HTML is indicated as the file type)
		/// </summary>
		/// <param name="html">The HTML to parse the information from</param>
		/// <returns>A string containing the Keywords</returns>
		public string GetMetaKeywords(string html)
		{
			Match match = Regex.Match(html,
					"<meta name=\"keywords\" content=\"([^<]*)\">", RegexOptions.Multiline |
					RegexOptions.IgnoreCase);
			if (match.Success == true)
			{
				return match.Groups[1].Value;
			}
			return "";
		}
		#endregion
		#region cookie logic

		/// <summary>
		/// Clears any cookies that are applicable to the request (in memory cookies only, unless a custom directory has been set
		/// </summary>
		public void ClearMemoryCookies()
		{
			// Cookies stored on disk through a custom CookieDirectory are not cleared.
			http.ClearInMemoryCookies();
		}

		#endregion

		#region Submitting Logic

		/// <summary>
		/// Sends a SYNCHRONOUS Http Post based on a domain, port and name requests
		/// there is no difference between a POST url encoded or a standard POST
		/// this is simply based on port.
		/// </summary>
		/// <param name="domain">the domain (www.domain.tld not http://  or https://</param>
		/// <param name="ssl">If the port should be encrypted (ignore if not 443)</param>
		/// <param name="port">usually 80,81, 443 etc </param>
		/// <param name="request">a request object</param>
		/// <returns>an Http Response Object saying how the request reacted</returns>
		public HttpResponseItem SendPost(string domain, bool ssl, int port, HttpRequestItem request)
		{
		   // The cast requires Request to be a Chilkat.HttpRequest, which HttpRequestItem always
		   // supplies.
		   var req = (Chilkat.HttpRequest)request.Request;
		   // The verb and path come from the request object; a failed request gives a wrapper
		   // holding null.
		   return new HttpResponseItem(){ Response = http.SynchronousRequest(domain, port, ssl, req)};

		}
		/// <summary>
		/// Sends a post request to a URL object
		/// </summary>
		/// <param name="url">the url of the object to send the request to</param>
		/// <param name="request">the request object</param>
		/// <returns>the HTTP response from the obejct</returns>
		public HttpResponseItem SendPost(string url, HttpRequestItem request)
		{
			var req = (Chilkat.HttpRequest)request.Request;
			// Sends the parameters URL-encoded to the full URL; the verb set on the request is not
			// used for this call.
			return new HttpResponseItem(){Response = http.PostUrlEncoded(url, req)};
		}
		#endregion
		#endregion


	}
}
