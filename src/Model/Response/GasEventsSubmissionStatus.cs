/*
 * Turns the processed and skipped counts, which arrive as strings, into integers when the object
 * is built.
 */
using slf4net;

using Newtonsoft.Json;

namespace GasKit.Model.Response
{
	public class GasEventsSubmissionStatus
	{
        public GasEventsSubmissionStatus([JsonProperty("processed")]string processed, string skipped)
        {
            int processedInt = 0;
            // Null or unparsable input leaves 0, so "12" gives 12, but "abc" or null gives 0.
            int.TryParse(processed, out processedInt);

            this.Processed = processedInt;

            int skippedInt = 0;
            int.TryParse(skipped, out skippedInt);

            this.Skipped = skippedInt;
        }

        public int Processed { get; }
        public int Skipped { get; }
	}
}
