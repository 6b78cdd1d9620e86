/*
 * Loads business items from a remote endpoint one page at a time into an in-memory buffer and
 * hands them out row by row through IDataConnector. Open clears the buffer and loads the first
 * page from Url. MoveNext then walks a shared absolute index and pulls the next page through
 * nextLink when the buffer runs out. Current projects the item at that index into the Mapping
 * column order. GetDataChunk adds the column names and a filter built from QueryParams to the
 * request. It sends a GET, or a PUT carrying Urlcontent when that holds items, and reads totals
 * and links from the X-Pagination header.
 */
using CylaLia.Connection;
using CylaLia.WebAPI.Model;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.Placeholders;
using CylaLia.WebAPI.Model.UI;
using CylaLia.WebAPI.Model.UI.AppDescription;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OpenNETCF.IoC;
using Resco.Controls.AdvancedComboBox;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace CylaLia.WebAPI.Client.Datasources
{
    public class AcbRemoteDataSource : IDataConnector, IDisposable
    {
        #region dataPart

        Dictionary<string, object> _queryParams;
        Mapping _mapping;
        bool _isOpen;
        ServerConnection _connection;
        string[] _filterColumns;
        string _namesQueryParam = string.Empty;
        bool _finished = false;

        string nextLink;
        string prevLink;

        List<SimpleBusinessItem> _buffer;
        /// <summary>
        /// Absolute position across all loaded pages, because pages are appended to _buffer; -1
        /// means before the first row.
        /// </summary>
        int _currentIdx;
        /// <summary>
        /// Row count reported by the server; MoveNext stops on it even if more links exist.
        /// </summary>
        int _totalRows = 0;
        int _totalPages = 0;

        public AcbRemoteDataSource(string url, string[] columns, string[] filter)
        {
            Url = url;

            _mapping = new Mapping(columns);
            _buffer = new List<SimpleBusinessItem>();

            _connection = new ServerConnection();
            _queryParams = new Dictionary<string, object>();
            // For example, columns {"Code","Name"} give "names=Code,Name", which is appended to
            // every request URL.
            _namesQueryParam = string.Format("names={0}", string.Join(",", columns));
            _filterColumns = filter;
        }
        #endregion

        #region IDataConnector Members

        public void Close()
        {
            this._isOpen = false;
            _buffer.Clear();
            _currentIdx = -1;
        }

        public IList Current
        {
            get
            {
                object[] res = new object[_mapping.FieldCount];
                // Any exception is logged and the partly filled array is still returned; columns
                // the item lacks stay null.
                try
                {
                    SimpleBusinessItem current = _buffer[_currentIdx];
                    for (int i = 0; i < _mapping.FieldCount; i++)
                    {
                        if (current.Header.Any(prp => prp.Name.Equals(_mapping.Names[i], StringComparison.InvariantCultureIgnoreCase)))
                        {
                            Type t = current.Header[_mapping.Names[i]].GetType();
                            if (t == typeof(DateTime))
                            {
                                var val = current.Header[_mapping.Names[i]];
                                // Dates are turned into short date strings using the application's
                                // date format and separator from ctApp.
                                res[i] = DateTimeParser.CTToShortDateString((DateTime)val, ctApp.DateFormat, ctApp.DateSeparator);
                            }
                            else
                            {
                                // Only decimal, float or double values in columns whose names
                                // start with "Field" (any case) get "n" formatting with the
                                // quantity number format; other values pass through unchanged.
                                if (_mapping.Names[i].StartsWith("Field", StringComparison.InvariantCultureIgnoreCase)
                                    && (t == typeof(decimal) || t == typeof(float) || t == typeof(double)))
                                {
                                    var val = current.Header[_mapping.Names[i]];
                                    res[i] = val.ToString("n", ctApp.QtyNumberFormatInfo);
                                }
                                else
                                {
                                    res[i] = current.Header[_mapping.Names[i]];
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    NLog.LogManager.GetLogger("Acb remote Data source").Error("error", ex);
                }
                return res;
            }
        }
        /// <summary>
        /// Resolved once, when the type is initialised, from the root work item under
        /// "App:description"; Current relies on it for formatting.
        /// </summary>
        private static CT_Application ctApp = RootWorkItem.Items.Get<CT_Application>("App:description");
        public bool IsOpen
        {
            get { return this._isOpen; }
        }

        public Mapping Mapping
        {
            get { return this._mapping; }
        }

        public bool MoveNext()
        {
            // For example, with 25 total rows, once the index is 24 this returns false without
            // fetching.
            if (_currentIdx + 1 == _totalRows)
                return false;

            // The buffer is exhausted, so the next page is fetched; if there is no link, the fetch
            // throws or it adds no items, false is returned and the index does not move.
            if (_currentIdx + 1 == _buffer.Count)
            {
                if (!string.IsNullOrEmpty(nextLink))
                {
                    try
                    {
                        int countBefore = _buffer.Count;
                        GetDataChunk(nextLink);
                        if (_buffer.Count == countBefore)
                            return false;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            _currentIdx = _currentIdx + 1;
            return true;
        }

        private void GetDataChunk(String url)
        {
            // Picks "?" or "&" so the names parameter joins any query string already in the URL.
            if (!url.Contains("?")) url = url + "?"; else url += "&";
            url += _namesQueryParam;

            if (this._queryParams.Count > 0)
            {
                // Each query parameter becomes substring('value', key), joined with " or "; quotes
                // in the value are doubled and then escaped, but the key is used as is. For
                // example, {Name: "a b"} gives "&$filter=substring('a%20b', Name)".
                String cond = "&$filter=";
                int x = 0;
                foreach (KeyValuePair<string, Object> queryParam in this._queryParams)
                {
                    if (x > 0)
                        cond += " or ";

                    cond += string.Format("substring('{0}', {1})", Uri.EscapeDataString(Convert.ToString(queryParam.Value).Replace("'", "''")), queryParam.Key);
                    x++;
                }
                url += cond;
            }

            SimpleBusinessItem[] items = null;
            // GET is used when there is no Urlcontent or it has no items; otherwise the content is
            // sent with a PUT.
            if (this.Urlcontent == null || this.Urlcontent.BusinessItems.Count == 0)
            {
                ConnectionResult result = _connection.Get(url);
                String header = result.Headers["X-Pagination"];
                String content = result.ResponseContent;


                JObject xPaginationHeader = JObject.Parse(header);
                _totalRows = xPaginationHeader["TotalCount"].Value<int>();
                _totalPages = xPaginationHeader["TotalPages"].Value<int>();
                prevLink = xPaginationHeader["PrevPageLink"].Value<String>();
                nextLink = xPaginationHeader["NextPageLink"].Value<String>();
                nextLink = ConnectionTools.CorrectServerAddress(nextLink);
                items = JsonConvert.DeserializeObject<SimpleBusinessItem[]>(content);
            }
            else
            {
                ActionDescription ad = new ActionDescription();
                ad.Url = url;
                // A single item is serialised on its own; otherwise the whole placeholder is
                // serialised.
                if (this.Urlcontent.BusinessItems.Count == 1)
                {
                    ad.Parameters = new ActionParameter[1] { new ActionParameter()
                                                {
                                                    Name =  "1",
                                                    Type = "content",
                                                    Value = JsonConvert.SerializeObject( this.Urlcontent.BusinessItems[0] )
                                                }
                                            };
                }
                else
                {
                    ad.Parameters = new ActionParameter[1] { new ActionParameter()
                                                {
                                                    Name =  "1",
                                                    Type = "content",
                                                    Value = JsonConvert.SerializeObject( this.Urlcontent )
                                                }
                                            };
                }
                // The request is sent with an empty path; the target URL travels inside the action
                // description.
                ConnectionResult result = _connection.Put("", ad);

                String header = result.Headers["X-Pagination"];
                String content = result.ResponseContent;

                // A missing header or field throws here; Open and MoveNext catch that and report
                // failure.
                JObject xPaginationHeader = JObject.Parse(header);
                _totalRows = xPaginationHeader["TotalCount"].Value<int>();
                _totalPages = xPaginationHeader["TotalPages"].Value<int>();
                prevLink = xPaginationHeader["PrevPageLink"].Value<String>();
                nextLink = xPaginationHeader["NextPageLink"].Value<String>();
                // The next link is corrected before it is stored, because MoveNext later requests
                // it directly.
                nextLink = ConnectionTools.CorrectServerAddress(nextLink);
                items = JsonConvert.DeserializeObject<SimpleBusinessItem[]>(content);
            }

            // BODate properties whose names contain "date" are rewritten as yyyy-MM-dd strings;
            // values that cannot be parsed are left unchanged.
            foreach (SimpleBusinessItem sbi in items)
            {
                foreach (BusinessProperty t in sbi.Header)
                {
                    if (t.DataType == PropertyDataType.BODate)
                    {
                        if (t.Name.ToLower(CultureInfo.InvariantCulture).Contains("date"))
                        {
                            try
                            {
                                t.Value = DateTime.Parse(t.Value.ToString()).ToString("yyyy-MM-dd");
                            }
                            catch { }
                        }
                    }
                }
            }

            // Pages accumulate, so _buffer holds every row fetched since the last Open.
            _buffer.AddRange(items);
        }

        /// <summary>
        /// Restarts from the first page each time; on any exception IsOpen becomes false, and the
        /// paging state from an earlier fetch is not cleared.
        /// </summary>
        public bool Open()
        {
            try
            {
                _buffer.Clear();
                GetDataChunk(Url);
                this._isOpen = true;
                // Set to -1 so the first MoveNext lands on row 0.
                _currentIdx = -1;
            }
            catch (Exception)
            {
                this._isOpen = false;
            }
            return this.IsOpen;
        }
        
        public void Dispose()
        {
        }

        #endregion

        #region URL prop
        public string Url { get; private set; }
        /// <summary>
        /// When this holds items, every fetch, including later pages, goes out as a PUT with this
        /// content.
        /// </summary>
        public BusinessItemPlaceholder Urlcontent { get; set; } = null;

        /// <summary>
        /// Returns the live dictionary; entries added by callers become the filter on the next
        /// fetch.
        /// </summary>
        public Dictionary<string, object> QueryParams
        {
            get { return this._queryParams; }
        }
        #endregion

        #region HasValue
        /// <summary>
        /// Compares the string form of each buffered item's first header entry with value, ignoring
        /// case; only pages already loaded are searched, and value must not be null.
        /// </summary>
        public bool HasValue(object value)
        {
            int index = _buffer.Count(sbi => sbi.Header[0].ToString().Equals(value.ToString(), StringComparison.InvariantCultureIgnoreCase));
            return index > 0;
        }
        #endregion
    }
}
