/*
 * Describes one object as flat properties plus two nested lists, Childs and FindColumns, both
 * created empty in the constructor. The nested ChildTable and FindColumn types each carry their
 * own Code next to the parent's Code. Nothing in this class checks that these match or sorts the
 * entries, so SonNum and ColumnNum are only stored values and list order is whatever the caller
 * adds.
 */
using System.Collections.Generic;

namespace CylaLia.Core.DI.Setup.UDO.Model.Representation
{
    public class UdoRepresentation
    {
        public UdoRepresentation()
        {
            // Both lists are allocated here so callers can Add to them at once. The public setters
            // still allow replacing either list with null, which would break later Add calls.
            Childs = new List<ChildTable>();
            FindColumns = new List<FindColumn>();
        }
        public string Code { get; set; }
        public string Name { get; set; }
        public string TableName { get; set; }
        public string LogName { get; set; }
        public string Type { get; set; }
        public bool MngSeries { get; set; }
        public bool CanDelete { get; set; }
        public bool CanClose { get; set; }
        public bool CanCancel { get; set; }
        public string ExtName { get; set; }
        public bool CanFind { get; set; }
        public bool CanYrTrnsf { get; set; }
        public bool CanDelForm { get; set; }
        public bool CanLog { get; set; }
        public bool OvrWrtDll { get; set; }
        public bool UIDFormat { get; set; }
        public bool CanArchive { get; set; }
        public bool MenuItem { get; set; }
        public string MenuCapt { get; set; }
        public int FatherMenu { get; set; }
        public int Position { get; set; }
        public bool CanNewForm { get; set; }
        public bool IsRebuild { get; set; }
        public string NewFormSrf { get; set; }
        public string MenuUid { get; set; }
        public List<ChildTable> Childs { get; set; }
        public List<FindColumn> FindColumns { get; set; }

        /// <summary>
        /// A plain holder whose empty constructor lets it be built with an object initializer.
        /// </summary>
        public class ChildTable
        {
            public string Code { get; set; }
            public int SonNum { get; set; }
            public string TableName { get; set; }
            public string LogName { get; set; }
            public string SonName { get; set; }
            public ChildTable() { }
        }
        public class FindColumn
        {
            public string Code { get; set; }
            public int ColumnNum { get; set; }
            public string ColAlias { get; set; }
            public string ColumnDesc { get; set; }
            public FindColumn() { }
        }
    }
}
