/*
 * Contract for sending a batch of events, given either as a plain sequence or already wrapped in a
 * GasEventsCollection.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

using GasKit.Model.Request;
using GasKit.Model.Response;

namespace GasKit.Client
{
    public interface IEventsClient
    {
		Task<GasEventsSubmissionStatus> Create(IEnumerable<GasEvent> newEvents);
		Task<GasEventsSubmissionStatus> Create(GasEventsCollection newGasEventsCollection);
    }
}
