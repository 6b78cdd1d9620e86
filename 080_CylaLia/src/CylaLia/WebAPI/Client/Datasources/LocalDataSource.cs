/*
 * Serves the rows of a SubBusinessItem as a forward-only cursor through IDataConnector. DS applies
 * the QueryParams filter lazily on every read, so TotalCount, MoveNext and Current all see the
 * current filter. Open or Close resets the position to before the first row, and MoveNext must be
 * called before Current is read. Current lays the row's properties out in the Mapping's column
 * order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using CylaLia.WebAPI.Model.BusinessItem;

using NLog;
using Resco.Controls.AdvancedList;

namespace CylaLia.WebAPI.Client.Datasources
{
    public class LocalDataSource : IDataConnector
    {
        #region Private Fields

        private bool _isOpen;
        /// <summary>
        /// -1 means before the first row; MoveNext advances it and Current reads the row at this
        /// index in DS.
        /// </summary>
        private int _currentIdx = -1;
        private Mapping _mapping;

        private SubItemDataType _type;
        private SubBusinessItem _datasource;

        private Dictionary<string, object> _queryParams;
        private string _namesQueryParam;
        private string[] _filterColumns;

        #endregion Private Fields

        #region Public Constructors

        public LocalDataSource(SubBusinessItem subItem, string[] columns, string[] filter)
        {
            _datasource = subItem;
            this._mapping = new Mapping(columns);
            _queryParams = new Dictionary<string, object>();
            _namesQueryParam = string.Format("names={0}", string.Join(",", columns));
            _filterColumns = filter;
            // Highlighted is added to the mapping after the caller's columns.
            _mapping.AddColumns(new[] { "Highlighted"});
        }

        #endregion Public Constructors

        #region Public Properties
        public SubBusinessItem Datasource
        {
            get { return _datasource; }
            set { _datasource = value; }
        }
        public SubItemDataType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public IList Current
        {
            get
            {
                // Slots for columns the row lacks stay null.
                Object[] curValues = new Object[this.Mapping.FieldCount];
                try
                {
                    // ElementAt re-enumerates the filtered DS on each read; at index -1 it throws,
                    // which is logged and leaves every slot null.
                    SubBusinessItemContainer properties = DS.ElementAt(_currentIdx);

                    for (int i = 0; i < this.Mapping.FieldCount; i++)
                    {
                        if (properties.Properties.Any(p => p.Name.Equals(_mapping.Names[i], StringComparison.InvariantCultureIgnoreCase)))
                            curValues[i] = properties[Mapping.Names[i]];
                    }

                    return curValues;
                }
                catch (Exception e)
                {
                    var log = NLog.LogManager.GetLogger("Local Data source");
                    log.Error("error", e);
                }
                return curValues;
            }
        }

        public bool IsOpen
        {
            get
            {
                return this._isOpen;
            }
        }

        public Mapping Mapping
        {
            get
            {
                return _mapping;
            }
        }

        #endregion Public Properties

        #region Public Methods

        public bool MoveNext()
        {
            // With no filtered rows, the first call already returns false.
            if (_currentIdx + 1 >= TotalCount)
                return false;
            _currentIdx++;
            return true;
        }

        public bool Open()
        {
            _isOpen = true;
            _currentIdx = -1;
            return true;
        }

        public void Dispose()
        {
        }

        public int TotalCount
        {
            get
            {
                // Counts by enumerating the filtered rows, so the result follows changes to
                // QueryParams.
                return DS.Count();
            }
        }

        public Dictionary<string, object> QueryParams
        {
            get
            {
                return _queryParams;
            }
        }

        public IEnumerable<SubBusinessItemContainer> DS
        {
            get
            {
                if (_datasource == null) return Enumerable.Empty<SubBusinessItemContainer>();
                // A row is kept when any property named by a key contains that key's value as a
                // case-insensitive substring, with a null value read as empty; for example
                // {"Name": "ab"} keeps a row whose Name is "CAB".
                var ds = QueryParams.Count == 0
                             ? _datasource.Properties
                             : _datasource.Properties.Where(c => c.Properties.Any(p => QueryParams.ContainsKey(p.Name) && (p.Value != null ? p.Value : string.Empty).ToString().ToLower(CultureInfo.InvariantCulture).Contains(QueryParams[p.Name].ToString().ToLower(CultureInfo.InvariantCulture))));
                return ds;
            }
        }
        public void Close()
        {
            this._isOpen = false;
            this._currentIdx = -1;
        }

        #endregion Public Methods
    }
}
