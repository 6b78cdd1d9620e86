/*
 * Exposes a paged server query as a forward-only row cursor that list controls read through
 * IDataConnector. Open clears the buffer and loads the first page through GetDataChunk. MoveNext
 * advances an index into that buffer and, when it reaches the last buffered row, fetches the
 * server's next-page link and appends the result. Current turns the row under the cursor into an
 * object array ordered by the mapping's columns, formatting dates and some numbers as text.
 * GetDataChunk either sends a GET filtered by QueryParams or, when Urlcontent holds business
 * items, a PUT carrying them. The row total and page links it reads from the X-Pagination header
 * are shared with MoveNext.
 */
using CylaLia.Connection;
using CylaLia.Tools.CF;
using CylaLia.Tools.CF.Controls;
using CylaLia.Tools.Desktop.ExceptionManager;
using CylaLia.WebAPI.Model;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.Placeholders;
using CylaLia.WebAPI.Model.UI.AppDescription;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using OpenNETCF.IoC;
using Resco.Communication;
using Resco.Controls.AdvancedList;
using Resco.Controls.MessageBox;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WebAPI.Client.Datasources
{
    public class RemoteDataSource : IDataConnector, IDisposable
    {
        /// <summary>
        /// The lookup runs once, when the class is first initialized, and supplies the date and
        /// quantity formats that Current applies.
        /// </summary>
        private static CT_Application ctApp = RootWorkItem.Items.Get<CT_Application>("App:description");
        private Dictionary<string, Object> _queryParams;
        private Mapping _mapping;
        private bool _isOpen;
        private ServerConnection _connection;
        private string[] _filterColumns;
        private string _bindField;
        private string _namesQueryParam;
        private bool _finished;
        private List<SimpleBusinessItem> _buffer;
        private int _currentIdx;
        private int _totalRows;
        private int _totalPages;
        private String nextLink;
        private String prevLink;
        public RemoteDataSource(String url, string[] columns, string[] filter, string bindField)
        {
            Url = url;
            _bindField = bindField;
            _mapping = new Mapping(columns);
            _buffer = new List<SimpleBusinessItem>();

            _connection = new ServerConnection();
            _queryParams = new Dictionary<string, object>();
            _filterColumns = filter;
            // Highlighted is appended after the caller's columns, so it always takes the last
            // mapping index.
            _mapping.AddColumns(new string[] { "Highlighted" });

        }

        /// <summary>
        /// Only the cursor and buffer are reset; the row total and page links from the last fetch
        /// remain.
        /// </summary>
        public void Close()
        {
            _isOpen = false;
            _buffer.Clear();
            _currentIdx = -1;
        }

        public IList Current
        {

            get
            {
                

                // Slots whose column name is absent from the row's header stay null.
                object[] ret = new object[_mapping.FieldCount];
                try
                {
                    // Before the first MoveNext the index is -1, so this throws, the catch below
                    // logs it, and an all-null array is returned.
                    var el = this._buffer[_currentIdx];

                    for (int i = 0; i < _mapping.FieldCount; i++)
                    {
                        if (el.Header.Any(prp => prp.Name.Equals(_mapping.Names[i], StringComparison.InvariantCultureIgnoreCase)))
                        {
                            var type = el.Header[_mapping.Names[i]].GetType();
                            

                            // Dates become short date strings using the application's format and
                            // separator; the bind field keeps its raw DateTime.
                            if (type== typeof(DateTime) && !_mapping.Names[i].ToString().Equals(_bindField, StringComparison.InvariantCultureIgnoreCase))
                            {
                                var value = el.Header[_mapping.Names[i]];
                                ret[i] = DateTimeParser.CTToShortDateString((DateTime)value, ctApp.DateFormat, ctApp.DateSeparator);
                            }
                            else
                            {
                                // Only columns named Field..., other than the bind field, get
                                // numeric formatting; any other value is passed through unchanged.
                                if (_mapping.Names[i].StartsWith("Field", StringComparison.InvariantCultureIgnoreCase)
                                    && !_mapping.Names[i].ToString().Equals(_bindField, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    if (type == typeof(decimal) || type == typeof(float) || type == typeof(double))
                                    {
                                        var value = el.Header[_mapping.Names[i]];
                                        // The "n" format adds group separators and the decimal
                                        // digits set in QtyNumberFormatInfo, e.g. 1234.5 with two
                                        // digits and a comma separator gives "1,234.50".
                                        ret[i] = value.ToString("n", ctApp.QtyNumberFormatInfo);

                                    }
                                    else
                                    {
                                        ret[i] = el.Header[_mapping.Names[i]];
                                    }
                                }
                                else
                                {
                                    ret[i] = el.Header[_mapping.Names[i]];
                                }

                            }
                            
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Errors are logged and swallowed, so callers may get a partly filled array.
                    Logger logger = LogManager.GetLogger("Remote Data source");
                    logger.Error("error",ex);

                }

                return ret;
            }
        }

        public bool IsOpen { get { return _isOpen; } }

        public Mapping Mapping { get { return _mapping; } }

        public bool MoveNext()
        {
            // Stops at the server's TotalCount from the latest fetch: with 25 rows, an index of 24
            // returns false.
            if (_currentIdx + 1 == _totalRows)
                return false;
            // A fetch is needed only when nothing is buffered or the cursor sits on the last
            // buffered row.
            if ((_buffer.Count == 0) || (_currentIdx + 1) == _buffer.Count)
            {
                
                if (!String.IsNullOrEmpty(this.nextLink))
                {
                    try
                    {
                        int countBefore = _buffer.Count;
                        GetDataChunk(nextLink);
                        // A fetch that appended nothing means the data is exhausted, so the index
                        // is not moved past the buffer.
                        if (_buffer.Count == countBefore)
                            return false;
                    }
                    catch (Exception ex)
                    {
                        // A failed page fetch ends enumeration instead of propagating to the list
                        // control.
                        LogManager.GetLogger("Remote Data source").Error("error fetching next page", ex);
                        return false;
                    }
                }
                else
                    return false;
            }

            _currentIdx++;
            return true;
        }


        /// <summary>
        /// Builds the request URL, fetches one page (or every page in display-all mode), updates
        /// the pagination state and appends the rows to the buffer.
        /// </summary>
        private void GetDataChunk(String url)
        {
            // The separator is added even when no filter follows, so the URL may end in "?" or
            // "&".
            if (!url.Contains("?"))
                url += "?";
            else
                url += "&";
            String filter = "";
            // Each entry becomes substring('value', key), joined with " || "; e.g. {Name: "ab"}
            // gives "$filter=substring('ab', Name)".
            if (this._queryParams.Count > 0)
            {
                filter = "$filter=";
                int i = 0;

                foreach (var el in this._queryParams)
                {
                    if (i > 0)
                        filter += " || ";



                    var values = el.Value.ToString();
                    values = values.Replace("%7C%7C", "%7C'%7C");
                    filter += String.Format("substring('{0}', {1})", values, el.Key);
                    i++;
                }

                url += filter;
            }


            SimpleBusinessItem[] mybusinessitems = null;
            // Without placeholder items the data is read with a plain GET of the built URL.
            if (Urlcontent == null || Urlcontent.BusinessItems.Count == 0)
            {
                var result = _connection.Get(url);
                // The license response shows a message and is reported to the exception manager,
                // but execution continues into header parsing.
                if (result.ResponseContent.Equals("WMSServerNoValidLicense",StringComparison.InvariantCultureIgnoreCase))
                {
                    MessageBoxEx.Show(Translator.CurrentTranslator.Translate("WMS Server does not have a valid license"));
                    ExceptionManager.Manager.CatchException(new Exception("ErrorConnection"), new Exception());
                }
                string responseHeader = result.Headers["X-Pagination"];
                string responseContent = result.ResponseContent;

                // The header must be JSON holding TotalCount, TotalPages, PrevPageLink and
                // NextPageLink.
                JObject pages = JObject.Parse(responseHeader);

                _totalRows = pages["TotalCount"].Value<int>();
                _totalPages = pages["TotalPages"].Value<int>();
                prevLink = pages["PrevPageLink"].Value<string>();
                nextLink = pages["NextPageLink"].Value<string>();
                // The next link is run through CorrectServerAddress before MoveNext reuses it.
                nextLink = Connection.ConnectionTools.CorrectServerAddress(nextLink);
                

                mybusinessitems = (SimpleBusinessItem[])JsonConvert.DeserializeObject(
                                   responseContent, typeof(SimpleBusinessItem[]));

            }
            else
            {
                // With placeholder items the request is a PUT whose action carries the URL and the
                // items as content.
                ActionDescription ad = new ActionDescription();
                bool isDisplayAllResults = false;
                ad.Url = url;


                // A single item is sent on its own; in every other case the whole placeholder is
                // serialized.
                if (Urlcontent.BusinessItems.Count == 1)
                {
                    ad.Parameters = new ActionParameter[] {
                        new ActionParameter()
                            {
                                Name = "1",
                                Type = "content",
                                Value = JsonConvert.SerializeObject(Urlcontent.BusinessItems[0])
                            }
                    };
                }
                else if (
                    (Urlcontent.BusinessItems.Count == 2 && Urlcontent.BusinessItems[1].Header.GetValue<bool>("DisplayAll"))
                    || (Urlcontent.BusinessItems.Count == 3 && Urlcontent.BusinessItems[2].Header.GetValue<bool>("DisplayAll"))
                    )
                {
                    isDisplayAllResults = true;
                    ad.Parameters = new ActionParameter[] {
                        new ActionParameter()
                            {
                                Name = "1",
                                Type = "content",
                                Value = JsonConvert.SerializeObject(Urlcontent)
                            },

                            new ActionParameter()
                            {
                                Name = "displayall",
                                Type = "uri",
                                Value = "true"
                            }
                    };
                }
                else
                {
                    ad.Parameters = new ActionParameter[] {
                        new ActionParameter()
                            {
                                Name = "1",
                                Type = "content",
                                Value = JsonConvert.SerializeObject(Urlcontent)
                            }
                    };
                }


                // Collects rows across pages when every result is requested.
                List<SimpleBusinessItem> tempbusinessitems = new List<SimpleBusinessItem>();


                do
                {
                    // In display-all mode without query-param filters, the filter comes from the
                    // last item's FilterText; once it is non-empty this block is skipped on later
                    // pages.
                    if (isDisplayAllResults && String.IsNullOrEmpty(filter) && Urlcontent.BusinessItems.Count > 1)
                    {
                        //here we need to apply filter => into the binding rule "FilterText" has to be populated
                        int count = Urlcontent.BusinessItems.Count;
                        if (Urlcontent.BusinessItems[count - 1].Header.Exists(p => p.Name.Equals("FilterText", StringComparison.InvariantCultureIgnoreCase)))
                        {
                            var fv = Urlcontent.BusinessItems[count - 1].Header.GetValue<string>("FilterText");

                            // An empty FilterText leaves the request unfiltered.
                            filter = string.IsNullOrEmpty(fv)? "":String.Format("$filter=substring('{0}', FilterValue)", fv);
                        }

                        ad.Url += filter;
                    }

                    // The path is empty because the target URL travels inside the action
                    // description.
                    var result = _connection.Put("", ad);

                    if (result.ResponseContent.Equals("WMSServerNoValidLicense", StringComparison.InvariantCultureIgnoreCase))
                    {
                        MessageBoxEx.Show(Translator.CurrentTranslator.Translate("WMS Server does not have a valid license"));

                        ExceptionManager.Manager.CatchException(new Exception("ErrorConnection"), new Exception());

                    }
                    string responseHeader = result.Headers["X-Pagination"];
                    string responseContent = result.ResponseContent;

                    JObject pages = JObject.Parse(responseHeader);

                    _totalRows = pages["TotalCount"].Value<int>();
                    _totalPages = pages["TotalPages"].Value<int>();
                    prevLink = pages["PrevPageLink"].Value<string>();
                    nextLink = pages["NextPageLink"].Value<string>();
                    nextLink = Connection.ConnectionTools.CorrectServerAddress(nextLink);
                    

                    var businessitems = (SimpleBusinessItem[])JsonConvert.DeserializeObject(
                                       responseContent, typeof(SimpleBusinessItem[]));
                    tempbusinessitems.AddRange(businessitems);
                    // Later pages reuse the server's next link with the same filter appended.
                    ad.Url = nextLink + "&" + filter;

                    



                } while (isDisplayAllResults && tempbusinessitems.Count < _totalRows);


                mybusinessitems = tempbusinessitems.ToArray();
            }


            // Rows are appended, so rows already buffered keep their indexes for the cursor and
            // GetValue.
            this._buffer.AddRange(mybusinessitems);
        }
        /// <summary>
        /// Any failure while loading the first page makes Open return false and leaves the cursor
        /// index unchanged.
        /// </summary>
        public bool Open()
        {
            try
            {
                _buffer.Clear();
                GetDataChunk(Url);
                _isOpen = true;
                // Set to -1 so the first MoveNext lands on row 0.
                _currentIdx = -1;
            }
            catch (Exception)
            {
                _isOpen = false;
            }
            return IsOpen;
        }

        public void Dispose()
        {
        }

        public string Url { get; private set; }

        public BusinessItemPlaceholder Urlcontent { get; set; }

        public Dictionary<string, Object> QueryParams { get { return _queryParams; } }

        /// <summary>
        /// Field names come from the first buffered row, so the list is empty until a page has
        /// loaded.
        /// </summary>
        public IEnumerable<string> DataSourceFields
        {
            get
            {
                if (_buffer != null && _buffer.Count > 0)
                    return _buffer[0].Header.Select(pr => { return pr.Name; });
                else
                    return Enumerable.Empty<string>();
            }
        }

        /// <summary>
        /// The offset is an absolute buffer index, independent of the cursor, and only rows already
        /// fetched can be read.
        /// </summary>
        public T GetValue<T>(string key, int offset)
        {
            T ret = default(T);
            if (_buffer.Count <= offset)
                throw new IndexOutOfRangeException("Remote Datasource out of range");

            ret = _buffer[offset].Header.GetValue<T>(key);

            return ret;
        }

        /// <summary>
        /// Returns the live list, so changes made by callers affect MoveNext and Current.
        /// </summary>
        public List<SimpleBusinessItem> Buffer { get { return _buffer; } }


    }
}
