/*
 * Refit contract for the /analytics/events endpoint. Its two POST methods differ in body and
 * result type: one takes a raw sequence of events, the other a GasEventsCollection.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

using GasKit.Model.Request;
using GasKit.Model.Response;

using Refit;

namespace GasKit.Client
{
    public interface IEventsApi
    {
        [Post("/analytics/events")]
        Task<GasEventSubmissionStatus> Post([Header("UserAgent")] string userAgent, IEnumerable<GasEvent> newEvents);
        
        [Post("/analytics/events")]
        Task<GasEventsSubmissionStatus> PostCollection([Header("UserAgent")] string userAgent, GasEventsCollection newGasEventsCollection);
    }
}
