/*
 * Wraps a label-printing web API behind blocking methods: each call sends a GET or PUT through one
 * shared HttpClient to a relative path under "api/LabelPrint/", waits on .Result, and turns the
 * JSON body into strings, numbers, lists, dictionaries, tuples or the step models. The
 * InsertARequest overloads submit requests by filling a RequestModel and PUTting it. The other
 * methods query printers, request state, triggers, logs and step history by request id or database
 * name. Most query methods catch every exception and return a fixed fallback (an empty collection,
 * "WE", "-1", -1 or null), while InsertARequest and the step methods let errors reach the caller.
 * The base address must be set through a constructor before any call.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using CylaLia.LabelPrinting.WebApiData;

namespace CylaLia.LabelPrinting.WebApiClient
{
    /// <summary>
    /// Tags each EventTriggersData with the endpoint it was read from: GetAddUpdateTriggers sets
    /// OnAdd for entries from the GetAddTriggers endpoint and OnChange for entries from the
    /// GetOnChangeTriggers endpoint.
    /// </summary>
    public enum EventType
    {
        OnAdd, OnChange, None
    }

    /// <summary>
    /// One trigger entry parsed from a semicolon-separated string; the class does not override
    /// equality, so two instances holding the same values still count as different in Union or
    /// Distinct.
    /// </summary>
    public class EventTriggersData
    {
        public int EmployeeCode { get; set; }
        public int EmployeeDepartment { get; set; }
        public String ObjectType { get; set; }
        public EventType EventType { get; set; }
        /// <summary>
        /// Arguments follow the field order of the parsed string: the first two fields as integers,
        /// then the third as the object type, plus the tag for the endpoint it came from.
        /// </summary>
        public EventTriggersData(int employee, int department, string type, EventType etype)
        {
            EmployeeCode = employee;
            EmployeeDepartment = department;
            ObjectType = type;
            EventType = etype;
        }
    }

    public class PrintingClient
    {

        readonly Uri _address;
        String exceptionMsg;

        public string ExceptionMsg
        {
            get { return exceptionMsg; }
        }
        Exception exception;

        public Exception Exception
        {
            get { return exception; }
        }

        /// <summary>
        /// One HttpClient per PrintingClient, reused by every method; HttpClient rejects
        /// BaseAddress changes once it has sent a request, so the constructors set it while no
        /// request can have been sent yet.
        /// </summary>
        readonly HttpClient client = new HttpClient();

        /// <summary>
        /// Parses url as an absolute URI; a relative or malformed string throws UriFormatException.
        /// Relative paths are resolved by URI rules, so a base whose path does not end with '/'
        /// loses its last segment, and the base should end with '/'.
        /// </summary>
        public PrintingClient(string url)
        {
            _address = new Uri(url);
            client.BaseAddress = _address;
        }

        /// <summary>
        /// Uses the given Uri as is; HttpClient requires it to be absolute, and the same
        /// trailing-slash rule for resolving the relative paths applies.
        /// </summary>
        public PrintingClient(Uri uri)
        {
            _address = uri;
            client.BaseAddress = _address;
        }

        /// <summary>
        /// Returns the JSON string the TestRequest endpoint sends back, or a fixed message instead
        /// of an exception for the failures handled below.
        /// </summary>
        public String TestConnection()
        {
            // Every path below reassigns result, so "Works" is only the starting value and is
            // returned on success only if the server sends that text.
            String result = "Works";

            HttpResponseMessage response = null;
            try
            {
                // .Result blocks the thread; a transport failure surfaces here as an
                // AggregateException wrapping the HttpRequestException, so it lands in the general
                // catch and yields "WebApi Error".
                response = client.GetAsync("api/LabelPrint/TestRequest").Result;
                // EnsureSuccessStatusCode throws HttpRequestException directly, not wrapped, so a
                // non-2xx status is the case that reaches the first catch with response already
                // set.
                response.EnsureSuccessStatusCode();
                result = response.Content.ReadAsStringAsync().Result;
                // The body is a JSON string literal, so it is deserialized to strip the quotes and
                // escapes; a body that is not a JSON string throws and yields "WebApi Error".
                result = JsonConvert.DeserializeObject<string>(result);
            }
            catch (HttpRequestException httpEx)
            {
                Console.WriteLine(httpEx.ToString());
                // Separates 404 from other failing statuses; for example, a 500 gives the generic
                // HttpRequestException message.
                if (response.StatusCode == HttpStatusCode.NotFound)
                    result = "Page Not Found";
                else
                    result = "HttpRequestException Errror";
            }
            catch (Exception)
            {
                result = "WebApi Error";
            }
            return result;
        }

        /// <summary>
        /// Builds a RequestModel from the arguments and PUTs it as JSON to the Print endpoint. It
        /// returns true for a 2xx status and false for any other status, while exceptions from
        /// sending go back to the caller. This overload sends an empty parameter list and leaves
        /// whsCode and branch null.
        /// </summary>
        public bool InsertARequest(String companyDB, String printer, String transactionType, String requester, int empID, int userSign, String docType, int docKey, int docSubKey, String cardCode, String distNumber, String header, String itemCode, double quantity, String uom, double weight, string remarks, String status)
        {
            try
            {
                var requestModel = new RequestModel
                {
                    companyDB = companyDB,
                    cardCode = cardCode,
                    distNumber = distNumber,
                    docKey = docKey,
                    docSubKey = docSubKey,
                    docType = docType,
                    empID = empID,
                    header = header,
                    printer = printer,
                    itemCode = itemCode,
                    quantity = quantity,
                    requester = requester,
                    remarks = remarks,
                    userSign = userSign,
                    transactionType = transactionType,
                    uom = uom,
                    weight = weight
                };

                // Assigns an empty list rather than null, so the serialized body carries an empty
                // dynamicParameters array.
                requestModel.dynamicParameters = new List<DictionaryKeyValue>();

                // Blocks until the response arrives; a transport failure surfaces as an
                // AggregateException and is rethrown from the catch below.
                var response = client.PutAsJsonAsync("api/LabelPrint/Print", requestModel).Result;
                return response.IsSuccessStatusCode;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Same as the first overload plus dynamicParameters, which must not be null: Count() on
        /// null throws ArgumentNullException, and the catch rethrows it.
        /// </summary>
        public bool InsertARequest(String companyDB, String printer, String transactionType, String requester, int empID, int userSign, String docType, int docKey, int docSubKey, String cardCode, String distNumber, String header, String itemCode, double quantity, String uom, double weight, string remarks, String status, IEnumerable<DictionaryKeyValue> dynamicParameters)
        {
            try
            {
                var requestModel = new RequestModel
                {
                    companyDB = companyDB,
                    cardCode = cardCode,
                    distNumber = distNumber,
                    docKey = docKey,
                    docSubKey = docSubKey,
                    docType = docType,
                    empID = empID,
                    header = header,
                    printer = printer,
                    itemCode = itemCode,
                    quantity = quantity,
                    requester = requester,
                    remarks = remarks,
                    userSign = userSign,
                    transactionType = transactionType,
                    uom = uom,
                    weight = weight
                };


                // The property is typed as IEnumerable, so a concrete List is assigned here and
                // cast back in the loop to call Add; the cast holds because nothing reassigns the
                // property in between.
                requestModel.dynamicParameters = new List<DictionaryKeyValue>();

                // Copies key, type and value from each caller element into a new
                // DictionaryKeyValue, so the sent list holds its own objects rather than the
                // caller's.
                for (int i = 0; i < dynamicParameters.Count(); i++)
                    ((List<DictionaryKeyValue>)requestModel.dynamicParameters).Add(new DictionaryKeyValue() { ParameterKey = dynamicParameters.ElementAt(i).ParameterKey, ParameterType = dynamicParameters.ElementAt(i).ParameterType, ParameterValue = dynamicParameters.ElementAt(i).ParameterValue });


                var response = client.PutAsJsonAsync("api/LabelPrint/Print", requestModel).Result;
                return response.IsSuccessStatusCode;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Same as the dynamicParameters overload, and also sets whsCode and branch; it is the only
        /// overload that fills them.
        /// </summary>
        public bool InsertARequest(String companyDB, String printer, String transactionType, String requester, int empID, int userSign, String docType, int docKey, int docSubKey, String cardCode, String distNumber, String header, String itemCode, double quantity, String uom, double weight, string remarks, String status, String whsCode, String branch, IEnumerable<DictionaryKeyValue> dynamicParameters)
        {
            try
            {
                var requestModel = new RequestModel
                {
                    companyDB = companyDB,
                    cardCode = cardCode,
                    distNumber = distNumber,
                    docKey = docKey,
                    docSubKey = docSubKey,
                    docType = docType,
                    empID = empID,
                    header = header,
                    printer = printer,
                    itemCode = itemCode,
                    quantity = quantity,
                    requester = requester,
                    remarks = remarks,
                    userSign = userSign,
                    transactionType = transactionType,
                    uom = uom,
                    weight = weight,
                    whsCode = whsCode,
                    branch = branch
            };


                requestModel.dynamicParameters = new List<DictionaryKeyValue>();

                // Same element-by-element copy as the overload above; an empty sequence sends an
                // empty array.
                for (int i = 0; i < dynamicParameters.Count(); i++)
                    ((List<DictionaryKeyValue>)requestModel.dynamicParameters).Add(new DictionaryKeyValue() { ParameterKey = dynamicParameters.ElementAt(i).ParameterKey, ParameterType = dynamicParameters.ElementAt(i).ParameterType, ParameterValue = dynamicParameters.ElementAt(i).ParameterValue });


                var response = client.PutAsJsonAsync("api/LabelPrint/Print", requestModel).Result;
                return response.IsSuccessStatusCode;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Any failure, including a non-2xx status or a body that is not a JSON string array,
        /// returns a new empty list, so an empty result does not tell an error apart from having no
        /// printers.
        /// </summary>
        public List<String> GetAvailablePrinters()
        {
            var result = string.Empty;

            var emptyResult = new List<String>();
            try
            {
                var url = string.Format("api/LabelPrint/GetAvailablePrinters");

                HttpResponseMessage response = client.GetAsync(url).Result;
                response.EnsureSuccessStatusCode();
                result = response.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<List<String>>(result);
            }
            catch (Exception ex) { return emptyResult; }
        }

        /// <summary>
        /// Reads the printers as a JSON object of string keys and string values; returns an empty
        /// dictionary on any failure.
        /// </summary>
        public Dictionary<string, string> GetPrinters()
        {
            var result = string.Empty;

            var emptyResult = new Dictionary<string, string>();
            try
            {
                var url = string.Format("api/LabelPrint/GetPrinters");

                HttpResponseMessage response = client.GetAsync(url).Result;
                response.EnsureSuccessStatusCode();
                result = response.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<Dictionary<string, string>>(result);
            }
            catch (Exception ex) { return emptyResult; }
        }

        /// <summary>
        /// Sends the same GetLicensedPrinters request as the method below and returns the same
        /// result, with an empty dictionary on any failure.
        /// </summary>
        public Dictionary<string, string> GetLicencedPrinters()
        {
            var result = string.Empty;

            var emptyResult = new Dictionary<string, string>();
            try
            {
                var url = string.Format("api/LabelPrint/GetLicensedPrinters");

                HttpResponseMessage response = client.GetAsync(url).Result;
                response.EnsureSuccessStatusCode();
                result = response.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<Dictionary<string, string>>(result);
            }
            catch (Exception ex) { return emptyResult; }
        }
        public Dictionary<string, string> GetLicensedPrinters()
        {
            var result = string.Empty;

            var emptyResult = new Dictionary<string, string>();
            try
            {
                var url = string.Format("api/LabelPrint/GetLicensedPrinters");

                HttpResponseMessage response = client.GetAsync(url).Result;
                response.EnsureSuccessStatusCode();
                result = response.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<Dictionary<string, string>>(result);
            }
            catch (Exception ex) { return emptyResult; }
        }

        /// <summary>
        /// Returns the status string the server sends for requestId; on any failure it returns the
        /// fixed text "WE" instead, so callers must check for that value rather than catch an
        /// exception.
        /// </summary>
        public String GetRequestStatus(int requestId)
        {
            var result = string.Empty;

            var emptyResult = "WE";
            try
            {
                var url = string.Format("api/LabelPrint/CheckRequestStatus?requestID={0}", requestId);

                HttpResponseMessage response = client.GetAsync(url).Result;
                response.EnsureSuccessStatusCode();
                result = response.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<String>(result);
            }
            catch { return emptyResult; }
        }

        /// <summary>
        /// Fetches the add triggers and then the on-change triggers for one database and product,
        /// tagging each entry with its EventType. Both requests must succeed: a failure in either,
        /// or in parsing any single entry, discards everything and returns an empty list.
        /// </summary>
        public IEnumerable<EventTriggersData> GetAddUpdateTriggers(string databaseName, string productName)
        {
            var ats = new List<EventTriggersData>();
            var uts = new List<EventTriggersData>();
            try
            {
                var url = string.Format("api/LabelPrint/GetAddTriggers?databaseName={0}&productName={1}", databaseName, productName);

                HttpResponseMessage response = client.GetAsync(url).Result;
                response.EnsureSuccessStatusCode();
                IEnumerable<String> result = JsonConvert.DeserializeObject<List<string>>(response.Content.ReadAsStringAsync().Result);
                foreach (var item in result)
                {
                    // Each entry is three ';'-separated fields: fields 0 and 1 must parse as int
                    // and field 2 is kept as text, so "12;3;Items" gives (12, 3, "Items"). Fewer
                    // than three fields throws IndexOutOfRangeException, a non-number throws
                    // FormatException, and fields after the third are ignored.
                    var data = item.Split(';');
                    ats.Add(new EventTriggersData(int.Parse(data[0]), int.Parse(data[1]), data[2], EventType.OnAdd));
                }

                url = string.Format("api/LabelPrint/GetOnChangeTriggers?databaseName={0}&productName={1}", databaseName, productName);

                HttpResponseMessage response2 = client.GetAsync(url).Result;
                response2.EnsureSuccessStatusCode();
                IEnumerable<String> result2 = JsonConvert.DeserializeObject<List<string>>(response2.Content.ReadAsStringAsync().Result);
                foreach (var item in result2)
                {
                    var data = item.Split(';');
                    uts.Add(new EventTriggersData(int.Parse(data[0]), int.Parse(data[1]), data[2], EventType.OnChange));
                }

                // Union yields the OnAdd entries before the OnChange ones. Because
                // EventTriggersData compares by reference, no entry is dropped as a duplicate. The
                // result is a lazy sequence over the two lists already filled.
                return ats.Union(uts);
            }
            catch { return new List<EventTriggersData>(); }
        }

        /// <summary>
        /// Same request and parsing as the first half of GetAddUpdateTriggers, returned as (int,
        /// int, text) tuples; one bad entry makes the whole result empty.
        /// </summary>
        public List<Tuple<int, int, string>> GetAddTriggers(string databaseName, string productName)
        {
            var triggers = new List<Tuple<int, int, string>>();
            try
            {
                var url = string.Format("api/LabelPrint/GetAddTriggers?databaseName={0}&productName={1}", databaseName, productName);

                HttpResponseMessage response = client.GetAsync(url).Result;
                response.EnsureSuccessStatusCode();
                IEnumerable<String> result = JsonConvert.DeserializeObject<List<string>>(response.Content.ReadAsStringAsync().Result);
                foreach (var item in result)
                {
                    var data = item.Split(';');
                    triggers.Add(new Tuple<int, int, string>(int.Parse(data[0]), int.Parse(data[1]), data[2]));
                }
                return triggers;
            }
            catch { return new List<Tuple<int, int, string>>(); }
        }
        /// <summary>
        /// Same as GetAddTriggers, against the GetOnChangeTriggers endpoint, with the same
        /// all-or-nothing parsing.
        /// </summary>
        public List<Tuple<int, int, string>> GetOnChangeTriggers(string databaseName, string productName)
        {
            var triggers = new List<Tuple<int, int, string>>();
            try
            {
                var url = string.Format("api/LabelPrint/GetOnChangeTriggers?databaseName={0}&productName={1}", databaseName, productName);

                HttpResponseMessage response = client.GetAsync(url).Result;
                response.EnsureSuccessStatusCode();
                IEnumerable<String> result = JsonConvert.DeserializeObject<List<string>>(response.Content.ReadAsStringAsync().Result);
                foreach (var item in result)
                {
                    var data = item.Split(';');
                    triggers.Add(new Tuple<int, int, string>(int.Parse(data[0]), int.Parse(data[1]), data[2]));
                }
                return triggers;
            }
            catch { return new List<Tuple<int, int, string>>(); }
        }
        /// <summary>
        /// Returns the JSON string the server sends for the retry, or the fixed text "-1" on any
        /// failure.
        /// </summary>
        public String RetryRequest(int requestId)
        {

            var result = string.Empty;
            var emptyResult = "-1";
            try
            {
                var url = string.Format("api/LabelPrint/RetryRequest?requestID={0}", requestId);

                HttpResponseMessage response = client.GetAsync(url).Result;
                response.EnsureSuccessStatusCode();
                result = response.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<String>(result);
            }
            catch { return emptyResult; }
        }

        /// <summary>
        /// Sends requestId and noOfCopies to the ReprintLabel endpoint and returns the long the
        /// server sends back; returns -1 on any failure, so a genuine -1 result cannot be told
        /// apart from an error.
        /// </summary>
        public long ReprintLabel(int requestId, int noOfCopies = 1)
        {

            var result = string.Empty;
            // An int literal, widened to long when returned.
            var emptyResult = -1;
            try
            {
                var url = string.Format("api/LabelPrint/ReprintLabel?requestID={0}&noOfCopies={1}", requestId, noOfCopies);

                HttpResponseMessage response = client.GetAsync(url).Result;
                response.EnsureSuccessStatusCode();
                result = response.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<long>(result);
            }
            catch { return emptyResult; }
        }
        /// <summary>
        /// Same as the overload above with printerCode placed before noOfCopies; for example, (7,
        /// "P1") requests
        /// "api/LabelPrint/ReprintLabel?requestID=7&amp;printerCode=P1&amp;noOfCopies=1".
        /// </summary>
        public long ReprintLabel(int requestId, string printerCode, int noOfCopies = 1)
        {

            var result = string.Empty;
            var emptyResult = -1;
            try
            {
                var url = string.Format("api/LabelPrint/ReprintLabel?requestID={0}&printerCode={1}&noOfCopies={2}", requestId, printerCode, noOfCopies);

                HttpResponseMessage response = client.GetAsync(url).Result;
                response.EnsureSuccessStatusCode();
                result = response.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<long>(result);
            }
            catch { return emptyResult; }
        }

        /// <summary>
        /// Calls the RenegerateLabel endpoint for requestId and returns the long it sends back, or
        /// -1 on any failure.
        /// </summary>
        public long RenegerateLabel(int requestId)
        {

            var result = string.Empty;
            var emptyResult = -1;
            try
            {
                var url = string.Format("api/LabelPrint/RenegerateLabel?requestID={0}", requestId);

                HttpResponseMessage response = client.GetAsync(url).Result;
                response.EnsureSuccessStatusCode();
                result = response.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<long>(result);
            }
            catch { return emptyResult; }
        }
        /// <summary>
        /// Same as the overload above, with printerCode appended to the query after requestID.
        /// </summary>
        public long RenegerateLabel(int requestId, string printerCode)
        {

            var result = string.Empty;
            var emptyResult = -1;
            try
            {
                var url = string.Format("api/LabelPrint/RenegerateLabel?requestID={0}&printerCode={1}", requestId, printerCode);

                HttpResponseMessage response = client.GetAsync(url).Result;
                response.EnsureSuccessStatusCode();
                result = response.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<long>(result);
            }
            catch { return emptyResult; }
        }

        /// <summary>
        /// Reads a JSON array of objects into a list of string-to-string dictionaries; returns an
        /// empty list on any failure.
        /// </summary>
        public List<Dictionary<string, string>> GetPrintingParameters(int requestID)
        {
            var result = string.Empty;
            var emptyResult = new List<Dictionary<string, string>>();
            try
            {
                var url = string.Format("api/LabelPrint/GetPrintingParameters?requestID={0}", requestID);

                HttpResponseMessage response = client.GetAsync(url).Result;
                response.EnsureSuccessStatusCode();
                result = response.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(result);
            }
            catch (Exception ex) { return emptyResult; }
        }

        /// <summary>
        /// Same result shape and fallback as GetPrintingParameters, read from the
        /// GetRequestErrorLogs endpoint.
        /// </summary>
        public List<Dictionary<string, string>> GetRequestErrorLogs(int requestID)
        {

            var result = string.Empty;

            var emptyResult = new List<Dictionary<string, string>>();
            try
            {
                var url = string.Format("api/LabelPrint/GetRequestErrorLogs?requestID={0}", requestID);

                HttpResponseMessage response = client.GetAsync(url).Result;
                response.EnsureSuccessStatusCode();
                result = response.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(result);
            }
            catch (Exception ex) { return emptyResult; }
        }

        /// <summary>
        /// Steps for one request id, optionally for a given date.
        /// Returns null if the request was not found.
        /// </summary>
        public RequestStepsResponse GetRequestSteps(long requestID, string date = null)
        {
            // For example, requestID 42 with no date gives
            // "api/LabelPrint/GetRequestSteps?requestId=42"; a given date is escaped, so
            // characters such as spaces or '&' cannot break the query.
            var url = string.Format("api/LabelPrint/GetRequestSteps?requestId={0}", requestID);
            if (!string.IsNullOrEmpty(date))
                url += string.Format("&date={0}", Uri.EscapeDataString(date));

            // This method has no catch, so a transport failure reaches the caller as an
            // AggregateException from .Result. The 404 check must come before
            // EnsureSuccessStatusCode, which would otherwise throw for it.
            var response = client.GetAsync(url).Result;
            if (response.StatusCode == HttpStatusCode.NotFound)
                return null;
            // Any other non-2xx status throws HttpRequestException to the caller.
            response.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<RequestStepsResponse>(response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>Steps for one request as raw CSV bytes.
        /// Null if the request was not found.</summary>
        public byte[] GetRequestStepsCsv(long requestID, string date = null)
        {
            // format=csv follows requestId directly and any date is appended after it; for
            // example, requestID 42 gives
            // "api/LabelPrint/GetRequestSteps?requestId=42&format=csv".
            var url = string.Format("api/LabelPrint/GetRequestSteps?requestId={0}&format=csv", requestID);
            if (!string.IsNullOrEmpty(date))
                url += string.Format("&date={0}", Uri.EscapeDataString(date));

            var response = client.GetAsync(url).Result;
            if (response.StatusCode == HttpStatusCode.NotFound)
                return null;
            response.EnsureSuccessStatusCode();
            // Returns the body as undecoded bytes; choosing a text encoding is left to the caller.
            return response.Content.ReadAsByteArrayAsync().Result;
        }

        /// <summary>
        /// Steps for a request-id range within a date range. Empty bounds
        /// are left out of the query.
        /// </summary>
        public RequestStepsSearchResponse SearchRequestSteps(string requestIdFrom, string requestIdTo, string dateFrom, string dateTo)
        {
            // Unlike GetRequestSteps there is no 404 check here, so every non-2xx status throws
            // HttpRequestException.
            var url = SearchUrl(requestIdFrom, requestIdTo, dateFrom, dateTo, false);
            var response = client.GetAsync(url).Result;
            response.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<RequestStepsSearchResponse>(response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>Same as SearchRequestSteps, raw CSV bytes.</summary>
        public byte[] SearchRequestStepsCsv(string requestIdFrom, string requestIdTo, string dateFrom, string dateTo)
        {
            // Same URL as SearchRequestSteps with format=csv added; the bytes are returned exactly
            // as received.
            var url = SearchUrl(requestIdFrom, requestIdTo, dateFrom, dateTo, true);
            var response = client.GetAsync(url).Result;
            response.EnsureSuccessStatusCode();
            return response.Content.ReadAsByteArrayAsync().Result;
        }

        /// <summary>
        /// Appends one "name=value&amp;" pair for each non-empty bound in a fixed order, then
        /// format=csv if asked. For example, ("10", "", "", "") without CSV gives
        /// "api/LabelPrint/SearchRequestSteps?requestIdFrom=10&amp;", and all bounds empty with CSV
        /// gives "api/LabelPrint/SearchRequestSteps?format=csv".
        /// </summary>
        private static string SearchUrl(string requestIdFrom, string requestIdTo, string dateFrom, string dateTo, bool asCsv)
        {
            var url = "api/LabelPrint/SearchRequestSteps?";
            url += Bound("requestIdFrom", requestIdFrom);
            url += Bound("requestIdTo", requestIdTo);
            url += Bound("dateFrom", dateFrom);
            url += Bound("dateTo", dateTo);
            return asCsv ? url + "format=csv" : url;
        }

        /// <summary>
        /// Null or empty values add nothing. Other values are escaped with Uri.EscapeDataString, so
        /// "a b" becomes "a%20b", and each pair ends with '&amp;' so the next one can follow.
        /// </summary>
        private static string Bound(string name, string value)
        {
            return string.IsNullOrEmpty(value) ? string.Empty : string.Format("{0}={1}&", name, Uri.EscapeDataString(value));
        }

        /// <summary>
        /// Reads a JSON array of objects into a list of string-to-string dictionaries; returns an
        /// empty list on any failure.
        /// </summary>
        public List<Dictionary<string, string>> GetCompanies()
        {
            var result = string.Empty;
            var emptyResult = new List<Dictionary<string, string>>();
            try
            {
                var url = string.Format("api/LabelPrint/GetCompanies");

                HttpResponseMessage response = client.GetAsync(url).Result;
                response.EnsureSuccessStatusCode();
                result = response.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(result);
            }
            catch (Exception ex)
            { return emptyResult; }
        }
        /// <summary>
        /// Reads one JSON object for requestID into a string-to-string dictionary; returns an empty
        /// dictionary on any failure.
        /// </summary>
        public Dictionary<string, string> GetRequestFullInformation(int requestID)
        {
            var result = string.Empty;
            var emptyResult = new Dictionary<string, string>();
            try
            {
                var url = string.Format("api/LabelPrint/GetRequestFullInformation?requestID={0}", requestID);

                HttpResponseMessage response = client.GetAsync(url).Result;
                response.EnsureSuccessStatusCode();
                result = response.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<Dictionary<string, string>>(result);
            }
            catch (Exception ex)
            { return emptyResult; }
        }
        /// <summary>
        /// Returns the raw response body as a string typed as object, with no JSON parsing, so
        /// whatever JSON the server sends stays as text; returns null on any failure.
        /// </summary>
        public object GetDBMappings(string companyDatabase)
        {
            try
            {
                var url = string.Format("api/LabelPrint/GetDBMappings?companyDatabase={0}", companyDatabase);

                HttpResponseMessage response = client.GetAsync(url).Result;
                response.EnsureSuccessStatusCode();
                return response.Content.ReadAsStringAsync().Result;
            }
            catch (Exception ex)
            { return null; }
        }

        /// <summary>
        /// Same entry format and all-or-nothing parsing as GetAddTriggers, for one database with
        /// only databaseName in the query.
        /// </summary>
        public List<Tuple<int, int, string>> GetAllTriggers(string databaseName)
        {
            var triggers = new List<Tuple<int, int, string>>();
            var result = new List<String>();
            try
            {
                var url = string.Format("api/LabelPrint/GetAllTriggers?databaseName={0}", databaseName);

                HttpResponseMessage response = client.GetAsync(url).Result;
                response.EnsureSuccessStatusCode();
                result = JsonConvert.DeserializeObject<List<string>>(response.Content.ReadAsStringAsync().Result);
                foreach (var item in result)
                {
                    var data = item.Split(';');
                    triggers.Add(new Tuple<int, int, string>(int.Parse(data[0]), int.Parse(data[1]), data[2]));
                }
                return triggers;
            }
            catch (Exception ex) { return new List<Tuple<int, int, string>>(); }
        }
    }


}
