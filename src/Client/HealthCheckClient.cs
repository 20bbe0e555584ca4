using System;
using System.Linq;
using System.Threading.Tasks;
using Refit;

using slf4net;

namespace GasKit.Client
{
	public class HealthCheckClient : IHealthCheckClient
    {
		/// <summary>
		/// Logs under the EventClient category.
		/// </summary>
		static readonly ILogger Logger = LoggerFactory.GetLogger(typeof(EventClient));

		/// <summary>
		/// The interface to the GAS Api to do healthchecking
		/// </summary>
		/// <value>The API.</value>
		private IHealthCheckApi Api
		{
			get;
		}
		private string UserAgent
		{
			get;
		}

		/// <summary>
		/// The constructor of the HealthCheckClient 
		/// </summary>
		/// <param name="baseUrl">The base URL of the GAS Api.</param>
		/// <param name="userAgent">The user agent sent with each request.</param>
		public HealthCheckClient(string baseUrl, string userAgent)
		{
			Require.ArgumentNotNull(() => baseUrl);

		    // A single trailing slash is removed. A relative or malformed URL throws when the Uri
		    // is built.
		    if (baseUrl.EndsWith("/"))
		    {
		        baseUrl = baseUrl.Substring(0, baseUrl.LastIndexOf("/"));
		    }

            Api = RestService.For<IHealthCheckApi>(new Uri(baseUrl).AbsoluteUri, GasClient.Settings);
        	UserAgent = userAgent;

            Logger.Debug("Initialized with Url [{0}] userAgent [{1}]", baseUrl, userAgent);
		}

		/// <summary>
		/// Get a response from GAS for our healthcheck URL.
		/// </summary>
		/// <returns>The response of the healthcheck URL.</returns>
		public Task<string> Get()
		{
			Logger.Debug("Start Get()");

			// Returns the raw response body as a string, not a HealthStatus.
			return Api.Get(UserAgent);
		}
    }
}
