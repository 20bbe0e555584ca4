/*
 * Sends one GasEvent to the analytics event endpoint through a Refit proxy that the constructor
 * builds once, and passes the stored user agent as a header on each call.
 */
using System;
using System.Threading.Tasks;

using Refit;

using slf4net;

using GasKit.Model.Request;
using GasKit.Model.Response;
using Newtonsoft.Json;

namespace GasKit.Client
{
	public class EventClient : IEventClient
    {
		static readonly ILogger Logger = LoggerFactory.GetLogger(typeof(EventClient));

		private IEventApi Api
		{
			get;
		}
		protected string UserAgent
		{
			get;
		}

		public EventClient(string baseUrl, string userAgent)
		{
		    Require.ArgumentNotNull(() => baseUrl);

		    if (baseUrl.EndsWith("/"))
		    {
		        baseUrl = baseUrl.Substring(0, baseUrl.LastIndexOf("/"));
		    }

			Api = RestService.For<IEventApi>(new Uri(baseUrl).AbsoluteUri, GasClient.Settings);
			UserAgent = userAgent;

            Logger.Debug("Initialized with Url [{0}] userAgent [{1}]", baseUrl, userAgent);
		}

		public Task<GasEventSubmissionStatus> Create(GasEvent newGasEvent)
		{
			Logger.Debug("Start Create(GasEvent)");

			// The Refit task is returned without awaiting it, so failures show up only when the
			// caller awaits it.
			return Api.Post(UserAgent, newGasEvent);
		}
	}
}
