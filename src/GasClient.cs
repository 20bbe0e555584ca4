using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Net.Http.Headers;

using GasKit.Client;

using Refit;

using slf4net;

namespace GasKit
{
	/// <summary>
	/// Message handler that can replace the Authorization header on every request with a scheme and
	/// token fetched just before sending.
	/// </summary>
	public class AuthenticatedHttpClientHandler: HttpClientHandler
	{
		static readonly ILogger Logger = LoggerFactory.GetLogger(typeof(AuthenticatedHttpClientHandler));

		readonly Func<Task<Tuple<string,string>>> getSchemeAndToken;

		public AuthenticatedHttpClientHandler(Func<Task<Tuple<string,string>>> getSchemeAndToken)
		{
			Require.ArgumentNotNull(() => getSchemeAndToken);

			this.getSchemeAndToken = getSchemeAndToken;
		}

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, System.Threading.CancellationToken cancellationToken)
		{
			// The delegate runs once per request, so a refreshed token is picked up without
			// rebuilding the client. A null tuple leaves any existing header untouched.
			var schemeAndToken = await getSchemeAndToken().ConfigureAwait(false);
			if (request.Headers.Authorization != null && schemeAndToken is null)
			{
				Logger.Debug("Request has Authentication Header, but no Scheme or Token provided");
			}

			if (!(schemeAndToken is null))
			{
				// Item1 is the scheme and Item2 the token. A header already on the request is
				// overwritten.
				request.Headers.Authorization = new AuthenticationHeaderValue(schemeAndToken.Item1, schemeAndToken.Item2);
			}

			return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
		}
	}

	/// <summary>
	/// A client for interacting with GAS
	/// </summary>
	public class GasClient: IGasClient
	{
		/// <summary>
		/// Base address used by the delegate-based constructor.
		/// </summary>
		public static readonly string CanonicalUrl = "https://analytics.gasvendor.example/";

		/// <summary>
		/// The Refit settings of every client: the models are written for Newtonsoft.Json.
		/// </summary>
		internal static readonly RefitSettings Settings = new RefitSettings(new NewtonsoftJsonContentSerializer());

		/// <returns>The scheme and token, if there are any, for authentication</returns>
		public GasClient(Func<Task<Tuple<string,string>>> getSchemeAndToken): this(new HttpClient(new AuthenticatedHttpClientHandler(getSchemeAndToken)){BaseAddress=new Uri(CanonicalUrl)})
		{
		}
		/// <summary>
		/// All three APIs share this HttpClient, so its handler and base address apply to every
		/// call.
		/// </summary>
		public GasClient(HttpClient client)
		{
			HealthCheck = RestService.For<IHealthCheckApi>(client, Settings); 
			Event = RestService.For<IEventApi>(client, Settings);
			Events = RestService.For<IEventsApi>(client, Settings);
		}

		/// <summary>
		/// The component that checks the health of GAS
		/// </summary>
		public IHealthCheckApi HealthCheck
		{
			get;
		}

		/// <summary>
		/// The component that operates on <see cref="GasKit.Model.Request.GasEventsCollection"/>
		/// </summary>
		public IEventsApi Events
		{
			get;
		}

		/// <summary>
		/// The component that operates on <see cref="GasKit.Model.Request.GasEvent"/>
		/// </summary>
		public IEventApi Event
		{
			get;
		}
	}
}
