/*
 * Refit contract that posts one GasEvent as the request body to /analytics/event, with the user
 * agent in a "UserAgent" header.
 */
using System.Net.Http;
using System.Threading.Tasks;

using GasKit.Model.Request;
using GasKit.Model.Response;

using Refit;

namespace GasKit.Client
{
    public interface IEventApi
    {
        [Post("/analytics/event")]
        Task<GasEventSubmissionStatus> Post([Header("UserAgent")] string userAgent, GasEvent newGasEvent);
    }
}
