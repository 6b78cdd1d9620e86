/*
 * Presents a MockRecordset's cached query columns as ICTFields, creating a new MockSQLField on
 * each lookup by name or position. Count is the number of column definitions, and a lookup
 * matching no definition throws ResultColumnsMissingException.
 */
#pragma warning disable 1591
namespace CylaLia.Core.DI.Database.Mock
{
    using System;
    using System.Linq;
    using Exceptions;

    internal class MockSQLFields : ICTFields
    {
        private MockRecordset Recordset { get; set; }

        public MockSQLFields(MockRecordset rec)
        {
            Recordset = rec;
        }

        public int Count
        {
            get { return Recordset._QueryData.Definition.Count; }
        }

        public global::CylaLia.Core.DI.Database.ICTField Item(string Column)
        {
            string InnerColumn = Column;
            // Names match ignoring case under the invariant culture, so "ItemCode" finds a column
            // defined as "ITEMCODE"; if names repeat, the first match wins.
            var ctd=Recordset._QueryData.Definition.FirstOrDefault(p => p.ColName.Equals(InnerColumn, StringComparison.InvariantCultureIgnoreCase));
            if (ctd == null)
                throw new ResultColumnsMissingException();
            return new MockSQLField(Recordset, ctd.Position);
        }

        public global::CylaLia.Core.DI.Database.ICTField Item(int ColPos)
        {
            int InnerColPos = ColPos;
            var ctd = Recordset._QueryData.Definition.FirstOrDefault(p => p.Position == InnerColPos);
            if (ctd == null)
                throw new ResultColumnsMissingException();
            return new MockSQLField(Recordset, InnerColPos);
        }
    }
}
#pragma warning restore 1591
