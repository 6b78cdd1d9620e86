/*
 * Wraps the fields of an SAPRecordset and caches each SAPField wrapper on that recordset, so
 * repeated lookups return the same object. Lookups by name and by position use separate
 * dictionaries, so one column fetched both ways gets two wrappers. Count reads straight from the
 * underlying fields.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.DI.Database
{
    [Log]
    public class SAPFields : ICTFields {
        protected SAPRecordset Father { get; set; }

        public SAPFields(SAPRecordset father)
        {
            this.Father = father;
        }

        public virtual ICTField Item(string Column)
        {
            // The cache is checked first, and a wrapper is created and added only on a miss.
            if (Father.ComDictionary.ContainsKey(Column)) return Father.ComDictionary[Column];
            CylaLia.Core.DI.Database.SAP.SAPField result = new CylaLia.Core.DI.Database.SAP.SAPField(Father.__Fields.Item(Column));
            Father.ComDictionary.Add(Column, result);
            return result;
        }

        public virtual int Count
        {
            get { return Father.__Fields.Count; }
        }

        public virtual ICTField Item(int ColPos)
        {
            if (Father.IntComDictionary.ContainsKey(ColPos)) return Father.IntComDictionary[ColPos];
            CylaLia.Core.DI.Database.SAP.SAPField  result = new CylaLia.Core.DI.Database.SAP.SAPField(Father.__Fields.Item(ColPos));
            Father.IntComDictionary.Add(ColPos, result);
            return result;
        }
    }
}
