using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Threading.Tasks;

using GasKit.Client;
using GasKit.Model.Request;

using Stubs;

namespace GasKit.Tests
{
	/// <summary>
	/// Each job against the stand-in GAS service, started on a free 127.0.0.1 port for each test.
	/// </summary>
	public class ClientTests : IDisposable
	{
		readonly string url;
		readonly GasServer server;

		public ClientTests()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			url = string.Format("http://127.0.0.1:{0}/", ((IPEndPoint)probe.LocalEndpoint).Port);
			probe.Stop();
			server = new GasServer(url);
			server.Start();
		}

		public void Dispose()
		{
			server.Stop();
		}

		static GasEvent NewEvent(string name)
		{
			return new GasEvent(name, "host", "product", "user", 1000L);
		}

		[Fact]
		public async Task HealthCheckReturnsTheServiceBody()
		{
			var body = await new HealthCheckClient(url, "agent").Get();

			Assert.Equal("GAS stand-in is up and holds 0 events", body);
			Assert.StartsWith("GET /healthcheck UserAgent=[agent]", server.Requests.Single());
		}

		[Fact]
		public async Task EventClientSendsTheEventUnderItsJsonNames()
		{
			var gasEvent = new GasEvent("clicked", "host", "product", "sub", new Version(2, 1), "user", "session", new DateTime(1970, 1, 1, 0, 0, 2, DateTimeKind.Utc), null, IPAddress.Loopback, "/page", null);

			var status = await new EventClient(url, "agent").Create(gasEvent);

			Assert.Equal("stored event clicked", status.ResponseMessage);
			var stored = server.Events.Single();
			Assert.Equal("sub", stored.GetProperty("subproduct").GetString());
			Assert.Equal("2.1", stored.GetProperty("version").GetString());
			Assert.Equal(2000, stored.GetProperty("serverTime").GetInt64());
			Assert.StartsWith("POST /analytics/event UserAgent=[agent]", server.Requests.Single());
		}

		[Fact]
		public async Task EventsClientReturnsTheCountsAndANullEntryIsSkipped()
		{
			var status = await new EventsClient(url, "agent").Create(new GasEventsCollection(new[] { NewEvent("a"), null, NewEvent("b") }));

			Assert.Equal(2, status.Processed);
			Assert.Equal(1, status.Skipped);
			Assert.Equal(new[] { "a", "b" }, server.Events.Select(stored => stored.GetProperty("name").GetString()));
		}

		[Fact]
		public async Task GasClientSharesItsHttpClientAndAuthorizesEachRequest()
		{
			Tuple<string, string> schemeAndToken = Tuple.Create("Bearer", "token");
			var httpClient = new HttpClient(new AuthenticatedHttpClientHandler(() => Task.FromResult(schemeAndToken))) { BaseAddress = new Uri(url + "analytics") };
			var gasClient = new GasClient(httpClient);

			await gasClient.HealthCheck.Get("agent");
			await gasClient.Event.Post("agent", NewEvent("one"));
			var status = await gasClient.Events.Post("agent", new[] { NewEvent("two"), NewEvent("three") });

			Assert.Equal("stored 2 events, skipped 0", status.ResponseMessage);
			Assert.Equal(
				new[] { "GET /analytics/healthcheck", "POST /analytics/analytics/event", "POST /analytics/analytics/events" },
				server.Requests.Select(line => line.Substring(0, line.IndexOf(" UserAgent"))));
			Assert.All(server.Requests, line => Assert.Contains("UserAgent=[agent] Authorization=[Bearer token]", line));

			schemeAndToken = null;
			httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", "kept");
			await gasClient.HealthCheck.Get("agent");

			Assert.Contains("Authorization=[Basic kept]", server.Requests.Last());
		}
	}
}
