/*
 * Pages rows from a server endpoint into an in-memory buffer that grows as the caller reads. Open
 * clears the buffer and fetches the first page from Url. MoveNext advances a cursor over the
 * buffer and, when the cursor reaches its end, fetches the page named by nextLink and appends it.
 * Current projects the buffered row onto the mapped columns and renders DateTime values as short
 * dates. Each fetch either sends a GET or, when Urlcontent holds business items, a PUT carrying
 * them, and resets the totals and links from the X-Pagination response header.
 */
using OpenNETCF.IoC;
using Resco.Controls.AdvancedList;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Connection;
using CylaLia.WebAPI.Model.Placeholders;
using CylaLia.WebAPI.Model.UI.AppDescription;
using Newtonsoft.Json;
using System.Dynamic;
using Newtonsoft.Json.Linq;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.WebAPI.Model;
using CylaLia.WebAPI.Model.BusinessItem;

namespace CylaLia.Controls.Datasources
{
    public class RemoteDataSource : IDataConnector
    {
        /// <summary>
        /// Read once when the type is initialised, from the RootWorkItem item under
        /// App:description; Current takes its date format and separator from it.
        /// </summary>
        private static CT_Application ctApp = RootWorkItem.Items.Get<CT_Application>("App:description");
        Dictionary<string, object> _queryParams;

        public string Url { get; private set; }

        public BusinessItemPlaceholder Urlcontent { get; set; }

        public Dictionary<string, object> QueryParams { get { return _queryParams; } }

        public IEnumerable<string> DataSourceFields
        {
            get
            {
                // Field names come from the Header of the first buffered row, so the sequence
                // stays empty until a page has been loaded.
                if (_buffer != null && _buffer.Count > 0)
                {
                    return _buffer[0].Header.Select(pr => pr.Name);
                }
                else
                    return Enumerable.Empty<string>();
            }
        }

        public T GetValue<T>(string key, int offset)
        {
            T value = default(T);

            // The offset is checked only against rows already buffered, not against the server
            // total, so rows on pages not yet fetched throw.
            if (_buffer.Count <= offset)
                throw new IndexOutOfRangeException("Remote Datasource out of range");

            value = _buffer[offset].Header.GetValue<T>(key);
            return value;
        }
               

        Mapping _mapping;
        bool _isOpen;
        ServerConnection _connection;

        string[] _filterColumns;
        string _bindField;
        string _namesQueryParam;

        bool _finished;
        List<SimpleBusinessItem> _buffer;
        int _currentIdx;

        int _totalRows, _totalPages;
        string nextLink, prevLink;

        public List<SimpleBusinessItem> Buffer
        {
            get
            {
                return _buffer;
            }
        }

        public RemoteDataSource(string url, string[] columns, string[] filter, string bindField)
        {
            Url = url;
            _bindField = bindField;
            _mapping = new Mapping(columns);
            _buffer = new List<SimpleBusinessItem>();

            // The connection is looked up, or created, in RootWorkItem under the key Connection
            // rather than owned by this instance.
            _connection = RootWorkItem.Items.GetOrCreate<ServerConnection>("Connection");
            _queryParams = new Dictionary<string, object>();

            // Built before Highlighted is added, so columns {Id, Name} give names=Id,Name and
            // Highlighted is never requested from the server.
            _namesQueryParam = String.Format("names={0}", String.Join(",", columns));
            _filterColumns = filter;

            _mapping.AddColumns(new string[] { "Highlighted" });

        }

        /// <summary>
        /// Only the buffer and cursor are reset; _totalRows and nextLink keep the values from the
        /// last fetch until Open fetches again.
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
                object[] result = new object[_mapping.FieldCount];
                try
                {
                    var tmp = _buffer[_currentIdx];
                    for (int i = 0; i < _mapping.FieldCount; ++i)
                    {
                            
                        if(tmp.Header.Any(prp => prp.Name.Equals(this._mapping.Names[i], StringComparison.InvariantCultureIgnoreCase)))
                        {
                            // DateTime values become strings in the application date format,
                            // except in the column whose name matches _bindField ignoring case,
                            // which keeps the raw DateTime.
                            if (tmp.Header[_mapping.Names[i]] is DateTime && !_mapping.Names[i].ToString().Equals(_bindField, StringComparison.InvariantCultureIgnoreCase))
                            {
                                var tmpV = tmp.Header[_mapping.Names[i]];
                                    result[i] = DateTimeParser.CTToShortDateString((DateTime)tmpV, ctApp.DateFormat, ctApp.DateSeparator);
                            }
                            else
                            {
                                    result[i] = tmp.Header[_mapping.Names[i]];
                            }
                        }
                    }
                }
                catch (Exception ex) //To prevent crash
                {
                    NLog.LogManager.GetLogger("Remote Data source").Error("error", ex);
                }

                return result;
            }
        }

        public bool IsOpen
        {
            get { return _isOpen; }
        }

        public Mapping Mapping
        {
            get { return _mapping; }
        }

        public bool MoveNext()
        {
            // Stops at the server's reported total even if a next link exists; with TotalCount 3
            // the call made at index 2 returns false.
            if (_currentIdx + 1 == _totalRows)
                return false;

            // A fetch is needed when nothing is buffered or the cursor sits on the last buffered
            // row; with 20 rows buffered and the cursor at 19, the next page is appended so index
            // 20 becomes its first row.
            if (_buffer.Count == 0 || _currentIdx + 1 == _buffer.Count)
            {
                if (!String.IsNullOrEmpty(nextLink))
                {
                    try
                    {
                        int countBefore = _buffer.Count;
                        GetDataChunk(nextLink);
                        // A fetch that adds nothing means the server returned no rows.
                        if (_buffer.Count == countBefore)
                            return false;
                    }
                    catch (Exception ex)
                    {
                        NLog.LogManager.GetLogger("Remote Data source").Error("error fetching next page", ex);
                        // A failed page fetch is logged and ends the scan instead of propagating
                        // to the caller.
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            _currentIdx++;
            return true;
        }

        void GetDataChunk(string url)
        {
            // The names parameter is joined with ? or &, depending on whether the link already
            // carries a query string.
            if (!url.Contains("?"))
            {
                url += "?";
            }
            else
            {
                url += "&";
            }
            url += this._namesQueryParam;

            if (_queryParams.Count > 0)
            {
                // Each query parameter becomes a substring clause, and the clauses are joined with
                // ||; for example {Name: ab, City: x} appends &$filter=substring('ab', Name) ||
                // substring('x', City).
                string filter = "&$filter=";
                int ind = 0;
                foreach (var qp in this._queryParams)
                {
                    if (ind > 0)
                        filter += " || ";

                    string value = qp.Value.ToString();
                    value = value.Replace("%7C%7C", "%7C'%7C");
                    filter += String.Format("substring('{0}', {1})", value, qp.Key);


                    ind++;
                }
                url += filter;
            }

            SimpleBusinessItem[] orders = null;
            // The GET is skipped when Urlcontent has items; those items are then sent in a PUT
            // whose single content parameter holds the lone item itself or, when there are
            // several, the whole placeholder.
            if (Urlcontent == null || Urlcontent.BusinessItems.Count == 0)
            {
                var response = _connection.Get(url);

                // A missing or malformed X-Pagination header makes JObject.Parse throw; Open and
                // MoveNext catch this and report failure.
                var xpag = response.Headers["X-Pagination"];
                var receivedData = response.ResponseContent;

                var result = JObject.Parse(xpag);
                _totalRows = result["TotalCount"].Value<int>();
                _totalPages = result["TotalPages"].Value<int>();
                prevLink = result["PrevPageLink"].Value<string>();
                nextLink = result["NextPageLink"].Value<string>();

                orders = JsonConvert.DeserializeObject<SimpleBusinessItem[]>(receivedData);
            }
            else
            {
                ActionDescription action = new ActionDescription();
                action.Url = url;
                if (Urlcontent.BusinessItems.Count == 1)
                {
                    action.Parameters = new ActionParameter[] { new ActionParameter() { Name = "1", Type = "content", Value = JsonConvert.SerializeObject(Urlcontent.BusinessItems[0]) } };
                }
                else
                {
                    action.Parameters = new ActionParameter[] { new ActionParameter() { Name = "1", Type = "content", Value = JsonConvert.SerializeObject(Urlcontent) } };
                }

                var response = _connection.Put("", action);

                var xpag = response.Headers["X-Pagination"];
                var receivedData = response.ResponseContent;

                var result = JObject.Parse(xpag);
                _totalRows = result["TotalCount"].Value<int>();
                _totalPages = result["TotalPages"].Value<int>();
                prevLink = result["PrevPageLink"].Value<string>();
                nextLink = result["NextPageLink"].Value<string>();

                orders = JsonConvert.DeserializeObject<SimpleBusinessItem[]>(receivedData);
            }

            // Pages are appended rather than replacing the buffer, so _currentIdx is a position in
            // every row fetched since Open.
            _buffer.AddRange(orders);

        }

        public bool Open()
        {
            try
            {
                _buffer.Clear();
                GetDataChunk(Url);
                _isOpen = true;
                _currentIdx = -1;
            }
            catch (Exception)
            {
                // When the first fetch fails, IsOpen becomes false and the cursor is left at its
                // previous value.
                _isOpen = false;
            }

            return IsOpen;
        }

        #region IDisposable Members

        public void Dispose()
        {

        }

        #endregion
    }
}
