/*
 * Plain Json.NET models for the step history that GetRequestSteps and SearchRequestSteps
 * deserialize, where each JsonProperty maps a short or camel-case JSON key to a Pascal-case
 * property. Both response classes start Steps as an empty list, so a body with no "steps" key
 * yields no steps instead of a null list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.WebApiClient
{
    /// <summary>
    /// One step of a print request, as returned by GetRequestSteps /
    /// SearchRequestSteps.
    /// </summary>
    public class RequestStepDto
    {
        [JsonProperty("requestId")]
        public long RequestId { get; set; }
        [JsonProperty("seq")]
        public int Seq { get; set; }
        /// <summary>
        /// Kept as the raw text sent by the server; nothing here parses it into a time.
        /// </summary>
        [JsonProperty("ts")]
        public string Ts { get; set; }
        [JsonProperty("workflow")]
        public string Workflow { get; set; }
        [JsonProperty("phase")]
        public string Phase { get; set; }
        [JsonProperty("step")]
        public string Step { get; set; }
        [JsonProperty("status")]
        public string Status { get; set; }
        [JsonProperty("detail")]
        public string Detail { get; set; }
        /// <summary>
        /// Nullable, so a missing or null duration stays null rather than becoming 0.
        /// </summary>
        [JsonProperty("duration")]
        public double? Duration { get; set; }
    }

    /// <summary>Steps for one request (GET ?requestId=..., optionally ?date=).</summary>
    public class RequestStepsResponse
    {
        public RequestStepsResponse()
        {
            Steps = new List<RequestStepDto>();
        }

        [JsonProperty("requestId")]
        public long RequestId { get; set; }
        [JsonProperty("date")]
        public string Date { get; set; }
        [JsonProperty("available")]
        public bool Available { get; set; }
        [JsonProperty("steps")]
        public List<RequestStepDto> Steps { get; set; }
    }

    /// <summary>Steps across a request-id range and date range.</summary>
    public class RequestStepsSearchResponse
    {
        public RequestStepsSearchResponse()
        {
            Steps = new List<RequestStepDto>();
        }

        [JsonProperty("available")]
        public bool Available { get; set; }
        /// <summary>
        /// Filled from the response as sent; PrintingClient does not act on it or on MaxRows.
        /// </summary>
        [JsonProperty("truncated")]
        public bool Truncated { get; set; }
        [JsonProperty("maxRows")]
        public int MaxRows { get; set; }
        [JsonProperty("steps")]
        public List<RequestStepDto> Steps { get; set; }
    }
}
