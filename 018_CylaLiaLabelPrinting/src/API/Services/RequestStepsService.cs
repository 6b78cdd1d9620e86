/*
 * Turns process log lookups from ProcessLogReader into JSON response objects and CSV exports for
 * the request steps endpoint. Get looks up one request in one or two daily logs, Search runs a
 * capped range query, and both map each ProcessStep to a string-based RequestStepDto. The CSV path
 * parses those strings back into a ProcessStep so every row is written by CsvLine.Format, and
 * ToCsvBytes prefixes the UTF-8 preamble.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using CylaLia.LabelPrinting.Core.ProcessLog;
using Newtonsoft.Json;

namespace CylaLia.LabelPrinting.API.Services
{
    /// <summary>DTO publikujące kroki requestu w odpowiedziach endpointu.</summary>
    public sealed class RequestStepDto
    {
        [JsonProperty("requestId")] public long RequestId { get; set; }
        [JsonProperty("seq")] public int Seq { get; set; }
        /// <summary>
        /// Written by ToDto as yyyy-MM-ddTHH:mm:ss.fff in invariant culture; ToCsv parses it back
        /// with the same pattern.
        /// </summary>
        [JsonProperty("ts")] public string Ts { get; set; }
        /// <summary>
        /// Workflow, Phase and Status hold enum names from ToString; ToCsv parses them back
        /// case-insensitively.
        /// </summary>
        [JsonProperty("workflow")] public string Workflow { get; set; }
        [JsonProperty("phase")] public string Phase { get; set; }
        [JsonProperty("step")] public string Step { get; set; }
        [JsonProperty("status")] public string Status { get; set; }
        [JsonProperty("detail")] public string Detail { get; set; }
        /// <summary>
        /// Copied as-is from ProcessStep.Duration, so a missing duration stays null.
        /// </summary>
        [JsonProperty("duration")] public double? Duration { get; set; }
    }

    /// <summary>Odpowiedź endpointu z krokami. <c>available = false</c> gdy nie znaleziono logu procesu.</summary>
    public sealed class RequestStepsResponse
    {
        /// <summary>
        /// Steps starts as an empty list, so an unavailable result serializes an empty array rather
        /// than null.
        /// </summary>
        public RequestStepsResponse() { Steps = new List<RequestStepDto>(); }

        [JsonProperty("requestId")] public long RequestId { get; set; }
        [JsonProperty("date")] public string Date { get; set; }
        [JsonProperty("available")] public bool Available { get; set; }
        [JsonProperty("steps")] public List<RequestStepDto> Steps { get; set; }
    }

    /// <summary>Odpowiedź zapytania zbiorczego (zakres dat lub requestId).</summary>
    public sealed class RequestStepsSearchResponse
    {
        public RequestStepsSearchResponse() { Steps = new List<RequestStepDto>(); }

        [JsonProperty("available")] public bool Available { get; set; }
        /// <summary>
        /// Set from the reader's result; MaxRows echoes the cap that was passed to the reader.
        /// </summary>
        [JsonProperty("truncated")] public bool Truncated { get; set; }
        [JsonProperty("maxRows")] public int MaxRows { get; set; }
        [JsonProperty("steps")] public List<RequestStepDto> Steps { get; set; }
    }

    /// <summary>
    /// Logika endpointu kroków requestu — wydzielona z kontrolera dla testowalności.
    /// </summary>
    public sealed class RequestStepsService
    {
        /// <summary>Format daty kroków w plikach dnia, publikowany w odpowiedziach.</summary>
        public const string DateFormat = "yyyy-MM-dd";

        /// <summary>Limit wierszy zapytania zbiorczego (ochrona pamięci).</summary>
        public const int MaxRows = 20000;

        private readonly ProcessLogReader reader;

        /// <summary>
        /// A null reader is rejected here, so Get and Search never need a null check.
        /// </summary>
        public RequestStepsService(ProcessLogReader reader)
        {
            if (reader == null) throw new ArgumentNullException("reader");
            this.reader = reader;
        }

        /// <summary>Parsuje datę w formacie <c>yyyy-MM-dd</c>.</summary>
        public static bool TryParseDate(string text, out DateTime date)
        {
            // Requires a four-digit year and two-digit month and day joined by hyphens, in
            // invariant culture; extra text such as a time part makes it return false, with date
            // set to default.
            return DateTime.TryParseExact(text, DateFormat, CultureInfo.InvariantCulture,
                DateTimeStyles.None, out date);
        }

        /// <summary>
        /// Zbiera kroki jednego requestu: dla daty override, a bez niej dla daty requestu
        /// i dnia następnego. Pierwszy dzień z dostępnym logiem wygrywa; przy braku kroki puste,
        /// a data wskazuje pierwszy przeszukany dzień.
        /// </summary>
        public RequestStepsResponse Get(long requestId, DateTime requestDate, DateTime? overrideDate)
        {
            var response = new RequestStepsResponse { RequestId = requestId };

            // With an override only that day is searched; otherwise the request's day and the
            // following day are searched, with the time stripped by .Date. A request logged at
            // 23:50 is looked up in its own day's log first, then in the next day's.
            var dates = overrideDate != null
                ? new[] { overrideDate.Value.Date }
                : new[] { requestDate.Date, requestDate.Date.AddDays(1) };

            foreach (var date in dates)
            {
                var lookup = reader.Find(date, requestId);
                // Days without an available log are skipped; the first available one ends the
                // search even if it holds no steps for the request.
                if (!lookup.Available) continue;

                response.Available = true;
                response.Date = date.ToString(DateFormat, CultureInfo.InvariantCulture);
                response.Steps = new List<RequestStepDto>(lookup.Steps.Select(ToDto));
                return response;
            }

            // Nothing found: Available stays false, Steps stays the empty list from the
            // constructor, and Date names the first day searched, which is the override date when
            // one is given.
            response.Date = dates[0].ToString(DateFormat, CultureInfo.InvariantCulture);
            return response;
        }

        /// <summary>
        /// Zapytanie zbiorcze po zakresie dat i/lub requestId, ograniczone do <see cref="MaxRows"/> wierszy.
        /// </summary>
        public RequestStepsSearchResponse Search(DateTime? fromDate, DateTime? toDate,
            long? fromRequestId, long? toRequestId)
        {
            // The reader applies the MaxRows cap and reports whether rows were cut off; all four
            // bounds are nullable and passed through unchanged.
            var search = reader.Search(fromDate, toDate, fromRequestId, toRequestId, MaxRows);

            var response = new RequestStepsSearchResponse();
            // Here Available means at least one step was returned, whereas in Get it means a log
            // for the day was available.
            response.Available = search.Steps.Count > 0;
            response.Truncated = search.Truncated;
            response.MaxRows = MaxRows;
            response.Steps = new List<RequestStepDto>(search.Steps.Select(ToDto));
            return response;
        }

        private static RequestStepDto ToDto(ProcessStep step)
        {
            // Enum values become their names via ToString, which is the form ToCsv expects when it
            // parses them back.
            return new RequestStepDto
            {
                RequestId = step.RequestId,
                Seq = step.Seq,
                Ts = step.Timestamp.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture),
                Workflow = step.Workflow.ToString(),
                Phase = step.Phase.ToString(),
                Step = step.Step,
                Status = step.Status.ToString(),
                Detail = step.Detail,
                Duration = step.Duration
            };
        }

        /// <summary>
        /// Eksport CSV kroków: linia <c>sep=;</c>, nagłówek i wiersze w formacie <c>CsvLine</c>.
        /// </summary>
        public static string ToCsv(RequestStepsResponse response)
        {
            // A null response gives a CSV with only the sep line and the header.
            return ToCsv(response == null ? null : response.Steps);
        }

        /// <summary>Eksport CSV wyniku zapytania zbiorczego (ta sama preambuła i format co per-request).</summary>
        public static string ToCsv(RequestStepsSearchResponse response)
        {
            return ToCsv(response == null ? null : response.Steps);
        }

        private static string ToCsv(List<RequestStepDto> steps)
        {
            var sb = new StringBuilder(2048);
            // The sep=; line tells Excel the delimiter; every line, including the last row, ends
            // with CRLF.
            sb.Append("sep=;").Append("\r\n");
            sb.Append("Timestamp;RequestID;Seq;Workflow;Phase;Step;Status;Detail;Duration").Append("\r\n");

            if (steps != null)
            {
                foreach (var step in steps)
                {
                    DateTime ts;
                    // The parse result is ignored: an unparseable Ts leaves ts at
                    // DateTime.MinValue, the value TryParseExact assigns on failure.
                    DateTime.TryParseExact(step.Ts, "yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture,
                        DateTimeStyles.None, out ts);

                    ProcessWorkflow workflow;
                    // Matching ignores case; a name that fails to parse yields the enum's zero
                    // value.
                    Enum.TryParse(step.Workflow, true, out workflow);
                    ProcessPhase phase;
                    Enum.TryParse(step.Phase, true, out phase);
                    StepStatus status;
                    Enum.TryParse(step.Status, true, out status);

                    // The DTO is turned back into a ProcessStep so the row is formatted by
                    // CsvLine.Format rather than by separate code here.
                    sb.Append(CsvLine.Format(new ProcessStep
                    {
                        Timestamp = ts,
                        RequestId = step.RequestId,
                        Seq = step.Seq,
                        Workflow = workflow,
                        Phase = phase,
                        Step = step.Step,
                        Status = status,
                        Detail = step.Detail,
                        Duration = step.Duration
                    })).Append("\r\n");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Both public overloads build the CSV text first and then share the same byte conversion.
        /// </summary>
        public static byte[] ToCsvBytes(RequestStepsResponse response)
        {
            return ToCsvBytes(ToCsv(response));
        }

        /// <summary>BOM + CSV UTF-8 wyniku zapytania zbiorczego (analogicznie do <see cref="ToCsvBytes(RequestStepsResponse)"/>).</summary>
        public static byte[] ToCsvBytes(RequestStepsSearchResponse response)
        {
            return ToCsvBytes(ToCsv(response));
        }

        private static byte[] ToCsvBytes(string csv)
        {
            // BOM UTF-8 + CSV UTF-8: polskie znaki poprawnie w Excelu bez importu ręcznego
            var preamble = Encoding.UTF8.GetPreamble();
            var body = Encoding.UTF8.GetBytes(csv);
            // Encoding.UTF8's preamble is 3 bytes, so a CSV body of 100 bytes gives a 103-byte
            // array with the preamble first.
            var bytes = new byte[preamble.Length + body.Length];
            Buffer.BlockCopy(preamble, 0, bytes, 0, preamble.Length);
            Buffer.BlockCopy(body, 0, bytes, preamble.Length, body.Length);
            return bytes;
        }
    }
}
