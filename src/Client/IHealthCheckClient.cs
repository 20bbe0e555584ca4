using System.Linq;
using System.Threading.Tasks;

namespace GasKit.Client
{
    /// <summary>
    /// The client fixes the user agent, so callers only trigger the check.
    /// </summary>
    public interface IHealthCheckClient
    {
        /// <summary>
        /// Get a response from GAS for our healthcheck URL.
        /// </summary>
        Task<string> Get();
    }
}
