/*
 * Immutable holder for the response message returned after submitting a single event.
 */
namespace GasKit.Model.Response
{
	public class GasEventSubmissionStatus
	{
        public GasEventSubmissionStatus(string responseMessage)
        {
            this.ResponseMessage = responseMessage;
        }

        public string ResponseMessage { get; }
	}
}
