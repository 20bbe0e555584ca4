/*
 * Immutable holder for a single status string.
 */
namespace GasKit.Model.Response
{
	public class HealthStatus
	{
        public HealthStatus(string status)
        {
            this.Status = status;
        }

        public string Status { get; }
	}
}
