/*
 * Exposes the containers of a SubBusinessItem as a forward-only row source. Open and Close only
 * reset the cursor to -1. MoveNext advances the cursor while it stays below the count of DS, and
 * Current copies the values named by the Mapping from the container at the cursor into an array.
 * DS is recomputed from QueryParams on every access, so TotalCount, MoveNext and Current each
 * enumerate the filtered sequence again, and changing QueryParams during a scan changes which
 * container an index refers to.
 */
using OpenNETCF.IoC;
using Resco.Controls.AdvancedList;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CylaLia.WebAPI.Model.BusinessItem;
namespace CylaLia.Controls.Datasources
{
    public enum SubItemDataType
    {
        Item,
        Batches,
        Serials
    }
    public class LocalDataSource : IDataConnector
    {
        Mapping _mapping;
        bool _isOpen;

        public SubItemDataType Type
        {
            get { return _type; }
            set { _type = value; }
        }
        public int TotalCount
        {
            get
            {
                return DS.Count();
            }
        }
        public Dictionary<string, object> QueryParams { get { return _queryParams; } }

        SubItemDataType _type;

        public SubBusinessItem Datasource
        {
            get { return _datasource; }
            set { _datasource = value; }   
        } 


        SubBusinessItem _datasource;
        int _currentIdx = -1;
        Dictionary<string, object> _queryParams;
        string _namesQueryParam;
        string[] _filterColumns;
        public LocalDataSource(SubBusinessItem subItem, string[] columns, string[] filter)
        {
            _datasource = subItem;
            _mapping = new Mapping(columns);
            _queryParams = new Dictionary<string, object>();

            _namesQueryParam = String.Format("names={0}", String.Join(",", columns));
            _filterColumns = filter;
            // Highlighted is appended after the given columns, so it occupies the last slot of
            // Current and is filled only for containers that carry a property of that name.
            _mapping.AddColumns(new string[]{"Highlighted"});

        }

        public void Close()
        {
            _isOpen = false;
            _currentIdx = -1;
        }

        public IEnumerable<SubBusinessItemContainer> DS
        {
            get
            {
                if (_datasource == null)
                    return Enumerable.Empty<SubBusinessItemContainer>();
                
                // With no query parameters every container passes. Otherwise a container is kept
                // when any of its properties has a name that is a key and a value containing that
                // key's value, ignoring case; for example {Name: ab} keeps a container whose Name
                // is CAB.
                if (QueryParams.Count== 0)
                    return _datasource.Properties;
                else
                    return _datasource.Properties.Where(c => c.Properties.Any(p => QueryParams.ContainsKey(p.Name) && p.Value.ToString().ToLower(System.Globalization.CultureInfo.InvariantCulture).Contains(QueryParams[p.Name].ToString().ToLower(System.Globalization.CultureInfo.InvariantCulture))));
                 
            }
        }

        
        public IList Current
        {
            get
            {
                object[] result = new object[Mapping.FieldCount];
                try
                {
                    // Before the first MoveNext the index is -1, so ElementAt throws; the catch
                    // logs the error and an all-null array is returned.
                    SubBusinessItemContainer tmp = DS.ElementAt(_currentIdx);
                    for (int i = 0; i < Mapping.FieldCount; ++i)
                    {
                        // Columns that a container lacks stay null instead of being read through
                        // the indexer.
                        if (tmp.Properties.Any(prp => prp.Name.Equals(_mapping.Names[i], StringComparison.InvariantCultureIgnoreCase)))
                            result[i] = tmp[Mapping.Names[i]];
                    }
                }
                catch (Exception ex) //To prevent crash
                {
                    NLog.LogManager.GetLogger("Local Data source").Error("error", ex);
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
            // The bound is recounted from DS on each call; with three matching containers the
            // index reaches 2, and the fourth call returns false.
            if (_currentIdx + 1 >= TotalCount) return false;
            _currentIdx++;
            return true;
        }

        public bool Open()
        {
            _isOpen = true;
            _currentIdx = -1;
            return true;
        }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
