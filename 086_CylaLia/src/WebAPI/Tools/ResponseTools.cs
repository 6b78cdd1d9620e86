/*
 * Builds the HTTP responses the Web API sends back: plain status replies, JSON bodies tagged with
 * a "WMSContentType" header (Question, Options or Workflow) and paged lists of SimpleBusinessItem.
 * Paged replies carry an "X-Pagination" header. Its JSON holds the total counts and previous/next
 * links built from a named route, with empty strings where no such page exists. Links that use
 * http on the configured SSL port are rewritten to https. The line-selection helpers turn line
 * containers into id/text option pairs, append a "-1" Cancel option and pass them to
 * GetOptionsResponse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web.Http.Routing;
using CylaLia.Base.Extensions;
using CylaLia.Base.Extensions.Http;
using CylaLia.ConfigurationWMS;
using CylaLia.Tools.Translations;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.UI.Workflows;
using Newtonsoft.Json;

namespace CylaLia.WebAPI.Tools
{
    public class ResponseTools
    {
        /// <summary>
        /// Pages are zero-based. A previous link exists only when page &gt; 0, and a next link only
        /// when page &lt; totalPages - 1. For page 0 of 3 this gives prevLink "" and a next link
        /// with page=1; with totalPages 0 neither link is built.
        /// </summary>
        public static string GetPaginationHeaderString(HttpRequestMessage request, string routeName, int page, int pageSize, int totalPages, int totalRecords)
        {
            var url = new UrlHelper(request);
            var prevLink = page > 0 ? url.Link(routeName, new { page = page - 1, pageSize }) : "";
            var nextLink = page < totalPages - 1 ? url.Link(routeName, new { page = page + 1, pageSize }) : "";
            prevLink = CorrectProtocol(prevLink);
            nextLink = CorrectProtocol(nextLink);
            return JsonConvert.SerializeObject(new { TotalCount = totalRecords, TotalPages = totalPages, PrevPageLink = prevLink, NextPageLink = nextLink });
        }

        /// <summary>
        /// Empty input is returned unchanged, so a missing link stays "" in the header JSON instead
        /// of reaching the Uri constructor, which requires an absolute address.
        /// </summary>
        private static string CorrectProtocol(string address)
        {
            if (String.IsNullOrEmpty(address))
            {
                return address;
            }
            var u = new Uri(address);
            if (u.Port == WMSConfiguration.Manager.PortSSL && u.Scheme.EqualsICIC("http"))
            {
                address = address.Replace("http://", "https://");
            }

            return address;
        }

        /// <summary>
        /// Every entry in the dictionaries is passed to UrlHelper.Link as a route value. Values not
        /// consumed by the route template end up in the link's query string, so additional filter
        /// parameters are carried into both page links.
        /// </summary>
        public static string GetPaginationHeaderString(HttpRequestMessage request, string routeName,
           Dictionary<string, object> prevLinkParams, Dictionary<string, object> nextLinkParams,
           int totalPages, int totalRecords)
        {
            var url = new UrlHelper(request);
            // A parameter dictionary without a page value means there is no such page; GetPrevParams and
            // GetNextParams only add page values when that page exists.
            string prevLink = prevLinkParams.ContainsKey("page") ? url.Link(routeName, prevLinkParams) : "";
            string nextLink = nextLinkParams.ContainsKey("page") ? url.Link(routeName, nextLinkParams) : "";

            prevLink = CorrectProtocol(prevLink);
            nextLink = CorrectProtocol(nextLink);
            return JsonConvert.SerializeObject(new { TotalCount = totalRecords, TotalPages = totalPages, PrevPageLink = prevLink, NextPageLink = nextLink });
        }

        /// <summary>
        /// Returns 500 with the message as a plain-text body.
        /// </summary>
        public static HttpResponseMessage GetErrorResponse(string message)
        {
            return new HttpResponseMessage(HttpStatusCode.InternalServerError)
            {
                Content = new StringContent(message)
            };
        }

        /// <summary>
        /// Builds the route values for the previous page. For page 3 and pageSize 20 this gives
        /// page=2, pageSize=20; for page 0 it holds only the additional values, which tells
        /// GetPaginationHeaderString to emit no link.
        /// </summary>
        public static Dictionary<string, object> GetPrevParams(int page, int pageSize, params KeyValuePair<string, object>[] additionalParams)
        {
            var res = new Dictionary<string, object>();
            if (page > 0)
            {
                res["page"] = page - 1;
                res["pageSize"] = pageSize;
            }
            if (additionalParams != null)
            {
                foreach (var kvp in additionalParams)
                {
                    // Dictionary.Add throws on a duplicate key. This happens if additionalParams
                    // repeats a key, or if it contains "page" or "pageSize" when page > 0.
                    res.Add(kvp.Key, kvp.Value);
                }
            }
            return res;
        }

        /// <summary>
        /// Mirrors GetPrevParams for the next page. With totalPages 3, page 1 gives page=2, but
        /// page 2 gets no page key because 2 &lt; 2 is false.
        /// </summary>
        public static Dictionary<string, object> GetNextParams(int page, int pageSize, int totalPages, params KeyValuePair<string, object>[] additionalParams)
        {
            var res = new Dictionary<string, object>();
            if (page < totalPages - 1)
            {
                res["page"] = page + 1;
                res["pageSize"] = pageSize;
            }
            if (additionalParams != null)
            {
                foreach (var kvp in additionalParams)
                {
                    res.Add(kvp.Key, kvp.Value);
                }
            }
            return res;
        }

        /// <summary>
        /// The value is expected to be the JSON string produced by GetPaginationHeaderString.
        /// </summary>
        public static void AddPaginationHeader(HttpResponseMessage response, string headerValue)
        {
            response.Headers.Add("X-Pagination", headerValue);
        }

        /// <summary>
        /// Despite the name, returns 201 Created with a plain-text body, exactly as
        /// GetMessageAndContinueResponse does.
        /// </summary>
        public static HttpResponseMessage GetOkMessageResponse(string message)
        {
            return new HttpResponseMessage(HttpStatusCode.Created)
            {
                Content = new StringContent(message)
            };
        }
        public static HttpResponseMessage GetNoContentResponse()
        {
            return new HttpResponseMessage(HttpStatusCode.NoContent);
        }

        public static HttpResponseMessage GetMessageAndContinueResponse(string message)
        {
            return new HttpResponseMessage(HttpStatusCode.Created)
            {
                Content = new StringContent(message)
            };
        }

        /// <summary>
        /// confirmationText is stored in ApproveText. The Confirmation is serialized as JSON, and
        /// the "Question" header marks the body type for the client.
        /// </summary>
        public static HttpResponseMessage GetConfirmationResponse(string message, string confirmationText, string denialText, string responsiblePersonLogin)
        {
            var resp = new HttpResponseMessage(HttpStatusCode.OK);
            var confirmation = new Confirmation
            {
                Message = message,
                DenialText = denialText,
                ApproveText = confirmationText,
                ResponsiblePerson = responsiblePersonLogin
            };
            resp.Content = new ObjectContent<Confirmation>(confirmation, new JsonMediaTypeFormatter());
            resp.Headers.Add("WMSContentType", "Question");
            return resp;
        }

        /// <summary>
        /// queryKey is stored as KeyName in the body beside the id/text option pairs. The "Options"
        /// header marks the body type.
        /// </summary>
        public static HttpResponseMessage GetOptionsResponse(string title, string queryKey, params KeyValuePair<string, string>[] options)
        {
            var resp = new HttpResponseMessage(HttpStatusCode.OK);
            var optSelecton = new OptionSelecton
            {
                Title = title,
                Options = options,
                KeyName = queryKey
            };
            resp.Content = new ObjectContent<OptionSelecton>(optSelecton, new JsonMediaTypeFormatter());
            resp.Headers.Add("WMSContentType", "Options");

            return resp;
        }
        public static System.Net.Http.HttpResponseMessage GetWorkflowResponse(Workflow w)
        {
            var resp = new System.Net.Http.HttpResponseMessage(HttpStatusCode.OK)
            {
                Content = new ObjectContent<Workflow>(w, new JsonMediaTypeFormatter()),
                Headers = {
                    {"WMSContentType","Workflow" }
                }
            };
            return resp;
        }

        /// <summary>
        /// Each header pair is added to the response headers, and repeated keys add repeated
        /// values. Content headers such as Content-Type cannot be added this way, because
        /// HttpResponseHeaders.Add throws InvalidOperationException for them.
        /// </summary>
        public static HttpResponseMessage GetResponse<T>(T content, HttpStatusCode status = HttpStatusCode.OK, List<KeyValuePair<string, string>> headers = null)
        {
            HttpResponseMessage res = new HttpResponseMessage(status);
            res.Content = new ObjectContent<T>(content, new JsonMediaTypeFormatter());
            if (headers != null)
            {
                foreach (var header in headers)
                {
                    res.Headers.Add(header.Key, header.Value);
                }
            }
            return res;
        }

        public static HttpResponseMessage GetListResponseWithParameters(HttpRequestMessage request, string routeName, string query,
           int pageSize, int pageNum, KeyValuePair<string, object>[] additionalParams)
        {
            var resp = new System.Net.Http.HttpResponseMessage(HttpStatusCode.OK);
            List<SimpleBusinessItem> list;
            int totalRecords, totalPages;
            // The query is run with skip = pageNum * pageSize and take = pageSize. For pageNum 2
            // and pageSize 25 that is skip 50, take 25. totalRecords and totalPages come back
            // through the out parameters and feed the pagination header.
            list = request.GetWMSConnection(true).ExecuteList(query, out totalRecords, out totalPages, pageNum * pageSize, pageSize);
            // Both dictionaries receive the same additional values, so previous and next links
            // keep identical filters and differ only in page.
            var nextParams = ResponseTools.GetNextParams(pageNum, pageSize, totalPages, additionalParams);
            var prevParams = ResponseTools.GetPrevParams(pageNum, pageSize, additionalParams);
            resp.Headers.Add("X-Pagination", ResponseTools.GetPaginationHeaderString(request, routeName, prevParams, nextParams, totalPages, totalRecords));
            resp.Content = new ObjectContent(typeof(SimpleBusinessItem[]), list.ToArray(), new JsonMediaTypeFormatter());
            return resp;
        }

        public static HttpResponseMessage GetListResponse(HttpRequestMessage request, string routeName, string query,
            int pageSize, int pageNum, List<SimpleBusinessItem> list = null, int totalPages = 0, int totalRecords = 0)
        {
            var resp = new System.Net.Http.HttpResponseMessage(HttpStatusCode.OK);
            // The query runs only when no list is given. A caller-supplied list keeps the
            // totalPages and totalRecords arguments, which default to 0, so the header then
            // reports 0 pages and no next link unless real counts are passed.
            list = list ?? request.GetWMSConnection(true).ExecuteList(query, out totalRecords, out totalPages, pageNum * pageSize, pageSize);


            resp.Headers.Add("X-Pagination", ResponseTools.GetPaginationHeaderString(request, routeName, pageNum, pageSize, totalPages, totalRecords));
            resp.Content = new ObjectContent(typeof(SimpleBusinessItem[]), list.ToArray(), new JsonMediaTypeFormatter());
            return resp;
        }

        public static HttpResponseMessage GetOptionsSelectLineItemToEditResponseInPickList
            (IEnumerable<SubBusinessItemContainer> sameLine, Translator t)
        {
            // The option key is the stored WMSLineNum, while the text shows it plus one. For a
            // line with WMSLineNum 0 the key is "0" and the text starts "1 - ". The text also
            // holds the warehouse, the first location and the quantity. Missing extra fields fall
            // back to empty strings.
            var opts = sameLine.Select(ln => new KeyValuePair<string, string>(string.Format("{0}", ln["WMSLineNum"]),
                string.Format("{0} - {1} {2} ({3})", ln.GetValue<int>("WMSLineNum") + 1, ln["WhsCode"], ln.GetValue<string>("FirstLocation"), ln["DisplayQty"]) + ln.GetValue<string>("ExtraFieldOne", string.Empty) + " " + ln.GetValue<string>("ExtraFieldTwo", string.Empty)
                )).ToList();
            // Cancel is always the last option, with the reserved key "-1".
            opts.Add(new KeyValuePair<string, string>("-1", t.Translate("Cancel")));
            return GetOptionsResponse($"{t.Translate("Select line and warehouse:")}", "scannerAdditionalInfo", opts.ToArray());
        }

        public static HttpResponseMessage GetOptionsSelectLineItemToEditResponse
            (IEnumerable<SubBusinessItemContainer> sameLine, Translator t)
        {
            // Same as the pick-list variant, but the text leaves out FirstLocation.
            var opts = sameLine.Select(ln => new KeyValuePair<string, string>(string.Format("{0}", ln["WMSLineNum"]),
                string.Format("{0} - {1} ({2})", ln.GetValue<int>("WMSLineNum") + 1, ln["WhsCode"], ln["DisplayQty"]) + ln.GetValue<string>("ExtraFieldOne", string.Empty) + " " + ln.GetValue<string>("ExtraFieldTwo", string.Empty)
                )).ToList();
            opts.Add(new KeyValuePair<string, string>("-1", t.Translate("Cancel")));
            return GetOptionsResponse($"{t.Translate("Select line and warehouse:")}", "scannerAdditionalInfo", opts.ToArray());
        }

        public static HttpResponseMessage GetOptionsSelectLineItemToEditResponseWithContinue
            (IEnumerable<SubBusinessItemContainer> sameLine, SubBusinessItemContainer foundLine, Translator t)
        {
            bool withFound = foundLine != null;
            // The found line, matched by WMSLineNum, is removed from the list so it can be offered
            // separately under key "-2". When foundLine is null, every line is kept and the "-2"
            // option is not added. Here the extra fields are read through the indexer, not through
            // GetValue with a default.
            List<KeyValuePair<string, string>> opts = sameLine.Where(z => foundLine == null || (foundLine != null && z.Properties.GetValue<int>("WMSLineNum") != foundLine.GetValue<int>("WMSLineNum")))
                .Select(ln => new KeyValuePair<string, string>(string.Format("{0}", ln["WMSLineNum"]),
               string.Format("{0} - {1} ({2}) {3} {4}",
               ln.GetValue<int>("WMSLineNum") + 1,
               ln["WhsCode"],
               ln["DisplayQty"],
               ln["ExtraFieldOne"],
               ln["ExtraFieldTwo"]
               ))).ToList();
            if (withFound)
            {
                opts.Add(new KeyValuePair<string, string>("-2",
                    t.Translate("Continue with line") + string.Format(" {0} - {1} ({2}) {3} {4}",
                    foundLine.GetValue<int>("WMSLineNum") + 1,
               foundLine["WhsCode"],
               foundLine["DisplayQty"],
               foundLine["ExtraFieldOne"],
               foundLine["ExtraFieldTwo"]
                    )));
            }
            // Options end up in this order: other lines, then "-2" Continue when a found line
            // exists, then "-1" Cancel.
            opts.Add(new KeyValuePair<string, string>("-1", t.Translate("Cancel")));
            string itemCode = string.Empty;
            if (sameLine != null)
            {
                var fl = sameLine.FirstOrDefault();
                // The title's item code comes from the first line's ItemCode property. When that
                // property is absent, the title is formatted with an empty string.
                if (fl != null && fl.Properties.Exists(k => k.Name.EqualsICIC("ItemCode")))
                    itemCode = fl.Properties["ItemCode"];
            }

            return GetOptionsResponse(string.Format(t.Translate("Select line for item {0} and warehouse:"), itemCode), "scannerAdditionalInfo", opts.ToArray());
        }

        public static HttpResponseMessage GetOptionsSelectLineItemResponse(Translator t, IEnumerable<SubBusinessItemContainer> sameLine, string urlQueryStringKeyName, string headerText, params string[] fieldsToSelect)
        {
            var opts = sameLine.Select(ln =>
            {
                var id = string.Format("{0}", ln.GetValue<int>("WMSLineNum"));
                List<string> listText = new List<string>();
                foreach (var fld in fieldsToSelect)
                {
                    if (fld.Equals("WMSLineNum", StringComparison.InvariantCultureIgnoreCase))
                        listText.Add(string.Format("{0}", ln.GetValue<int>("WMSLineNum") + 1));
                    else
                        listText.Add(ln.GetValue<string>(fld) ?? "");
                    
                }
                var text = string.Join(", ", listText.ToArray());

                return new KeyValuePair<string, string>(id, text);
               
            }).ToList();
            opts.Add(new KeyValuePair<string, string>("-1", t.Translate("Cancel")));
            return GetOptionsResponse(headerText, urlQueryStringKeyName, opts.ToArray());
        }
        public static System.Net.Http.HttpResponseMessage GetOptionsSelectLineBatchToEditResponse(string fieldNameLineId, IEnumerable<SubBusinessItemContainer> foundBatch, Translator t)
        {
            int ix = 1;
            // ix is captured by the lambda and incremented as ToList enumerates, so entries are
            // numbered 1, 2, 3… in enumeration order. The keys are the values of the property
            // named by fieldNameLineId.
            var opts = foundBatch.Select(ln => new KeyValuePair<string, string>($"{ln.Properties[fieldNameLineId]}",
                $"{ix++} - {ln["Location"]}" 
                )).ToList();
            // "AddNew" is a non-numeric key offered alongside the "-1" Cancel option.
            opts.Add(new KeyValuePair<string, string>("AddNew", t.Translate("Add new Batch")));
            opts.Add(new KeyValuePair<string, string>("-1", t.Translate("Cancel")));
            return GetOptionsResponse($"{t.Translate("Select location:")}", "scannerAdditionalInfo", opts.ToArray());
        }
    }
}
