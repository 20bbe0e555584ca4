using System.Linq;
using System.Threading.Tasks;

using GasKit.Model.Response;

using Refit;

namespace GasKit.Client
{
    public interface IHealthCheckApi
    {
        /// <summary>
        /// Get a response from GAS for our healthcheck URL.
        /// </summary>
        [Get("/healthcheck")]
        Task<string> Get([Header("UserAgent")] string userAgent);
    }
}
