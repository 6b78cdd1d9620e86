/*
 * Holds a query text together with column definitions and rows of values, and describes each
 * column by type, position and name.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.Core.DI.Database
{
    public class QueryCachedData
    {
        public QueryCachedData()
        {
            // List<List<object>> can be assigned to the List<List<dynamic>> property because
            // dynamic and object are the same runtime type.
            this.Values = new List<List<object>>();
            this.Definition = new List<CollDefinition>();
        }
        public List<CollDefinition> Definition { get; set; }
        public List<List<dynamic>> Values { get; set; }
        public string Query { get; set; }
        public class CollDefinition
        {
            public System.Type ColumnType { get; set; }
            public int Position { get; set; }
            public string ColName { get; set; }
        }
    }
}
