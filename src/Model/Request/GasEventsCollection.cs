/*
 * Wraps a batch of events so they serialize under the JSON key "events".
 */
using System.Collections.Generic;
using System.Linq;

namespace GasKit.Model.Request
{
	public class GasEventsCollection
	{
	    public GasEventsCollection(IEnumerable<GasEvent> events)
	    {
	        // ToList takes a snapshot of the sequence, and a null sequence throws here.
	        this.Events = events.ToList().AsReadOnly();
	    }

	    [Newtonsoft.Json.JsonProperty("events")]
		public IEnumerable<GasEvent> Events { get; }
	}
}
