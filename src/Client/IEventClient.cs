/*
 * Contract for sending one GasEvent and getting back its submission status.
 */
using System.Net.Http;
using System.Threading.Tasks;

using GasKit.Model.Request;
using GasKit.Model.Response;

namespace GasKit.Client
{
    public interface IEventClient
    {
		Task<GasEventSubmissionStatus> Create(GasEvent newGasEvent);
    }
}
