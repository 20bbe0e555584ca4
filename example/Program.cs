/*
 * Calls each GasKit client in turn against the service at the first argument's URL, or a local
 * default, and prints what comes back. The event and the two-event batch are built once and sent
 * by both routes, so the service ends up holding each of them twice. Every call is awaited before
 * the next starts, so the output keeps this order.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

using GasKit;
using GasKit.Client;
using GasKit.Model.Request;

namespace Example
{
	/// <summary>
	/// Checks health, sends one event and a batch of two to the GAS service at the URL given, first
	/// through the separate clients, then through one GasClient whose requests carry a Bearer token
	/// from the environment variable GAS_TOKEN.
	/// </summary>
	static class Program
	{
		const string UserAgent = "GasKit example";

		static async Task Main(string[] args)
		{
			var url = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";

			Console.WriteLine("Health: {0}", await new HealthCheckClient(url, UserAgent).Get());

			var properties = new Dictionary<string, string> { { "button", "save" } };
			var gasEvent = new GasEvent("clicked", Environment.MachineName, "example", "buttons", new Version(1, 0), "user-1", "session-1", DateTime.UtcNow, null, IPAddress.Loopback, "/editor", properties);
			Console.WriteLine("Event: {0}", (await new EventClient(url, UserAgent).Create(gasEvent)).ResponseMessage);

			var batch = new[] { new GasEvent("opened", Environment.MachineName, "example", "user-1", DateTime.UtcNow), new GasEvent("closed", Environment.MachineName, "example", "user-1", DateTime.UtcNow) };
			var batchStatus = await new EventsClient(url, UserAgent).Create(batch);
			Console.WriteLine("Batch: processed {0}, skipped {1}", batchStatus.Processed, batchStatus.Skipped);

			var token = Environment.GetEnvironmentVariable("GAS_TOKEN");
			// GAS_TOKEN is read once, before the handler is built. Each call of the delegate
			// therefore returns the same pair, or null when the variable is unset.
			var handler = new AuthenticatedHttpClientHandler(() => Task.FromResult(token == null ? null : Tuple.Create("Bearer", token)));
			// GasClient gets no URL of its own, only this HttpClient's base address.
			var gasClient = new GasClient(new HttpClient(handler) { BaseAddress = new Uri(url) });

			Console.WriteLine("GasClient health: {0}", await gasClient.HealthCheck.Get(UserAgent));
			Console.WriteLine("GasClient event: {0}", (await gasClient.Event.Post(UserAgent, gasEvent)).ResponseMessage);
			batchStatus = await gasClient.Events.PostCollection(UserAgent, new GasEventsCollection(batch));
			Console.WriteLine("GasClient batch: processed {0}, skipped {1}", batchStatus.Processed, batchStatus.Skipped);
		}
	}
}
