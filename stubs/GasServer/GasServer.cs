// A stand-in for the GAS analytics service, which can't be had here: on HttpListener it answers the
// health check and stores the events that GasKit's clients post, for the example and the tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Stubs
{
	public class GasServer
	{
		static readonly string[] RequiredFields = { "name", "server", "product", "user" };

		readonly HttpListener listener = new HttpListener();
		readonly List<JsonElement> events = new List<JsonElement>();
		readonly List<string> requests = new List<string>();

		public GasServer(string url)
		{
			listener.Prefixes.Add(url);
		}

		/// <summary>
		/// The events stored so far, as they were posted.
		/// </summary>
		public IReadOnlyList<JsonElement> Events
		{
			get { lock (events) return events.ToList(); }
		}

		/// <summary>
		/// One line per request: method, path, the UserAgent and Authorization headers, and what was done.
		/// </summary>
		public IReadOnlyList<string> Requests
		{
			get { lock (events) return requests.ToList(); }
		}

		public static void Main(string[] args)
		{
			var url = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
			new GasServer(url).Start();
			Console.WriteLine("GAS stand-in listening on {0}; Ctrl+C stops it", url);
			Thread.Sleep(Timeout.Infinite);
		}

		public void Start()
		{
			listener.Start();
			_ = Serve();
		}

		public void Stop()
		{
			listener.Close();
		}

		async Task Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = await listener.GetContextAsync();
				}
				catch (Exception) when (!listener.IsListening)
				{
					return;
				}
				Answer(context);
			}
		}

		void Answer(HttpListenerContext context)
		{
			var request = context.Request;
			var path = request.Url.AbsolutePath;
			var status = 200;
			string reply;
			string done;
			try
			{
				if (request.HttpMethod == "GET" && path.EndsWith("/healthcheck"))
				{
					reply = string.Format("GAS stand-in is up and holds {0} events", Events.Count);
					done = "health checked";
				}
				else if (request.HttpMethod == "POST" && path.EndsWith("/analytics/event"))
				{
					var gasEvent = JsonDocument.Parse(request.InputStream).RootElement.Clone();
					done = string.Format("stored event {0}", gasEvent.GetProperty("name"));
					Store(gasEvent);
					reply = JsonSerializer.Serialize(new { responseMessage = done });
				}
				else if (request.HttpMethod == "POST" && path.EndsWith("/analytics/events"))
				{
					var body = JsonDocument.Parse(request.InputStream).RootElement.Clone();
					var entries = body.ValueKind == JsonValueKind.Array ? body : body.GetProperty("events");
					int processed = 0, skipped = 0;
					foreach (var entry in entries.EnumerateArray())
					{
						if (HasRequiredFields(entry))
						{
							Store(entry);
							processed++;
						}
						else
						{
							skipped++;
						}
					}
					done = string.Format("stored {0} events, skipped {1}", processed, skipped);
					reply = JsonSerializer.Serialize(new { processed = processed.ToString(), skipped = skipped.ToString(), responseMessage = done });
				}
				else
				{
					status = 404;
					reply = done = "no such resource";
				}
			}
			catch (Exception e) when (e is JsonException || e is KeyNotFoundException || e is InvalidOperationException)
			{
				status = 400;
				reply = done = "bad request: " + e.Message;
			}

			var line = string.Format("{0} {1} UserAgent=[{2}] Authorization=[{3}] {4}", request.HttpMethod, path, request.Headers["UserAgent"], request.Headers["Authorization"], done);
			lock (events) requests.Add(line);
			Console.WriteLine(line);

			var bytes = Encoding.UTF8.GetBytes(reply);
			context.Response.StatusCode = status;
			context.Response.ContentType = reply.StartsWith("{") ? "application/json" : "text/plain";
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}

		void Store(JsonElement gasEvent)
		{
			lock (events) events.Add(gasEvent);
		}

		static bool HasRequiredFields(JsonElement entry)
		{
			return entry.ValueKind == JsonValueKind.Object
				&& RequiredFields.All(field => entry.TryGetProperty(field, out var value) && value.ValueKind == JsonValueKind.String && !string.IsNullOrWhiteSpace(value.GetString()))
				&& entry.TryGetProperty("serverTime", out var serverTime) && serverTime.ValueKind == JsonValueKind.Number && serverTime.TryGetInt64(out var milliseconds) && milliseconds != 0;
		}
	}
}
