/*
 * Submits batches of GasEvents to the events endpoint through a Refit proxy built in the
 * constructor. Both Create overloads end in PostCollection, so a plain sequence is first wrapped
 * in a GasEventsCollection, then sent with the stored user agent header.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Newtonsoft.Json;

using Refit;

using slf4net;

using GasKit.Model.Request;
using GasKit.Model.Response;

namespace GasKit.Client
{
	public class EventsClient: IEventsClient
	{
		static readonly ILogger Logger = LoggerFactory.GetLogger(typeof(EventClient));

		private IEventsApi Api
		{
			get;
		}
		protected string UserAgent
		{
			get;
		}

		public EventsClient(string baseUrl, string userAgent)
		{
		    Require.ArgumentNotNull(() => baseUrl);

		    if (baseUrl.EndsWith("/"))
		    {
		        baseUrl = baseUrl.Substring(0, baseUrl.LastIndexOf("/"));
		    }

			Api = RestService.For<IEventsApi>(new Uri(baseUrl).AbsoluteUri, GasClient.Settings);
        	UserAgent = userAgent;

            Logger.Debug("Initialized with Url [{0}] userAgent [{1}]", baseUrl, userAgent);
		}

		public Task<GasEventsSubmissionStatus> Create(IEnumerable<GasEvent> newEvents)
		{
			Logger.Debug("Start Create(IEnumerable<GasEvent>)");

			// Wrapping copies the sequence once, so later changes to newEvents are not sent.
			return Api.PostCollection(UserAgent, new GasEventsCollection(newEvents));
		}

		public Task<GasEventsSubmissionStatus> Create(GasEventsCollection newGasEventsCollection)
		{
			Logger.Debug("Start Create(GasEventsCollection)");

			return Api.PostCollection(UserAgent, newGasEventsCollection);
		}
	}
}
