using System;
using System.Collections.Generic;
using System.Net;

using Newtonsoft.Json;

namespace GasKit.Model.Request
{
	/// <summary>
	/// Represented an event in GAS.
	/// </summary>
	public class GasEvent
	{
		/// <summary>
		/// GasEvent constructor.
		/// </summary>
		/// <param name="name">Name is the name of the event</param>
		/// <param name="server">Server is the name of the host generating the event</param>
		/// <param name="product">Product is the name of the product that is generating the the event</param>
		/// <param name="user">User is used to identify a particular user of an </param>
		/// <param name="serverTime">An instance in time, from the server generating the event, when the event was created</param>
		public GasEvent(string name, string server, string product, string user, DateTime serverTime):
			this(name,server,product,user,(long)serverTime.ToUniversalTime().Subtract(DateTime.UnixEpoch).TotalMilliseconds)
		{
		}

		/// <summary>
		/// GasEvent constructor.
		/// </summary>
		/// <param name="name">Name is the name of the event</param>
		/// <param name="server">Server is the name of the host generating the event</param>
		/// <param name="product">Product is the name of the product that is generating the the event</param>
		/// <param name="user">User is used to identify a particular user of an </param>
		/// <param name="serverTime">An instance in time, from the server generating the event, when the event was created</param>
		public GasEvent(string name, string server, string product, string user, long serverTime)
		{
			// Name, server, product and user must be non-empty and non-whitespace. The checks run
			// in field order, so the first bad argument is the one reported.
			Require.ArgumentNotNullOrWhitespace(() => name);
			this.Name = name;

			Require.ArgumentNotNullOrWhitespace(() => server);
			this.Server = server;

			Require.ArgumentNotNullOrWhitespace(() => product);
			this.Product = product;

			Require.ArgumentNotNullOrWhitespace(() => user);
			this.User = user;

			// Zero is rejected, so an event stamped exactly at the Unix epoch cannot be built.
			Require.ArgumentNotDefault(() => serverTime);
			this.ServerTime = serverTime;
		}
		/// <summary>
		/// Converts the DateTime to UTC milliseconds since the Unix epoch, for example 1970-01-01
		/// 00:00:01 UTC gives 1000. A local-kind time is shifted to UTC first. Null version or
		/// sourceIP stays null rather than being turned into text.
		/// </summary>
		public GasEvent(
            string name,
			string server,
			string product,
            string subProduct,
            Version version,

			string user,
			string session,

			DateTime serverTime,

            string sen,

            IPAddress sourceIP,
			string atlPath,

			Dictionary<string, string> properties
            ) :
            this(
                name,
                server,
                product,

                subProduct,
                version?.ToString(),

                user,
                session,

                (long)serverTime.ToUniversalTime().Subtract(DateTime.UnixEpoch).TotalMilliseconds,

                sen,

                sourceIP?.ToString(),
                atlPath,

                properties
            )
        {
        }

        /// <summary>
        /// Newtonsoft uses this overload to deserialize, so the required-field checks also apply to
        /// incoming JSON. The optional fields may be null.
        /// </summary>
        [JsonConstructor]
        public GasEvent(
            string name,
			string server,
			string product,

            string subProduct,
            string version,

			string user,
			string session,

            long serverTime,

            string sen,

            string sourceIP,
			string atlPath,

			Dictionary<string, string> properties)
            : this(name, server, product, user, serverTime)
        {
            this.SubProduct = subProduct;
			this.Version = version;
            this.Session = session;
            this.Sen = sen;
            this.SourceIP = sourceIP;
            this.AtlPath = atlPath;
            // The dictionary is stored as given, so later changes by the caller show up in the
            // event.
            this.Properties = properties;
        }

        /// <summary>
        /// REQUIRED Name of the event
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; }

        /// <summary>
        /// REQUIRED Server is NOT OPTIONAL
        /// </summary>
        [JsonProperty("server")]
        public string Server { get; }

        /// <summary>
        /// REQUIRED Name of the product that the event is for
        /// </summary>
        [JsonProperty("product")]
        public string Product { get; }

        /// <summary>
        /// REQUIRED Identifies the person or machine that generated the event.
        /// </summary>
        [JsonProperty("user")]
        public string User { get; }


        /// <summary>
        /// Milliseconds since the Unix epoch, in UTC.
        /// </summary>
        [JsonProperty("serverTime")]
        public long ServerTime { get; }
        [JsonProperty("subproduct")]
        public string SubProduct { get; }
        /// <summary>
        /// OPTIONAL Version of the product that the event is for
        /// </summary>
        [JsonProperty("version")]
        public string Version { get; }
        /// <summary>
        /// OPTIONAL Session identifier
        /// </summary>
        [JsonProperty("session")]
        public string Session {get;}
        /// <summary>
        /// OPTIONAL String identifying the sen of the analytics deployment.
        /// </summary>
        [JsonProperty("sen")]
        public string Sen { get; }
        /// <summary>
        /// OPTIONAL String identifying the sourceIP of the analytics deployment.
        /// </summary>
        [JsonProperty("sourceIP")]
        public string SourceIP { get; }
        /// <summary>
        /// OPTIONAL String representing the url path from which an event was generated
        /// </summary>
        [JsonProperty("atlPath")]
        public string AtlPath {get;}
        /// <summary>
        /// OPTIONAL Dictionary of (string, string) KVPs.
        /// </summary>
        [JsonProperty("properties")]
        public Dictionary<string, string> Properties { get; }
	}
}
