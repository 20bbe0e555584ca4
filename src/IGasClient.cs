/*
 * Exposes three Refit API proxies as read-only properties: health check, batch events and single
 * event.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using GasKit.Client;
using GasKit.Model.Request;
using GasKit.Model.Response;

namespace GasKit
{
	public interface IGasClient
	{
		IHealthCheckApi HealthCheck
		{
			get;
		}

		IEventsApi Events
		{
			get;
		}

		IEventApi Event
		{
			get;
		}

	}
}
