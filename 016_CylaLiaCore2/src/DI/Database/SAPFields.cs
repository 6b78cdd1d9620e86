/*
 * Exposes a parent SAP recordset's fields through the ICTFields interface, handing out SAPField
 * wrappers by column name or by position. Wrappers are cached in two dictionaries held by the
 * parent recordset, so every SAPFields built over the same recordset shares them.
 */
namespace CylaLia.Core2.DI.Database
{
    using CylaLia.Core2.DI.Database.SAP;
    using System;
    using System.Diagnostics;

    public class SAPFields : ICTFields
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SAPRecordset avs;

        protected SAPRecordset Father
        {
            get => 
                this.avs;
            set
            {
                try
                {
                    this.avs = value;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        public SAPFields(SAPRecordset father)
        {
            try
            {
                this.Father = father;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the underlying field collection directly, so the result does not depend on how
        /// many wrappers have been cached.
        /// </summary>
        public virtual int Count =>
            this.Father.__Fields.Count;

        public virtual ICTField Item(string Column)
        {
            try
            {
                // The name cache is checked first, so repeated lookups of one column return the
                // same wrapper instance.
                if (this.Father.ComDictionary.ContainsKey(Column))
                {
                    return this.Father.ComDictionary[Column];
                }
                SAPField sapField = new SAPField(this.Father.__Fields.Item(Column));
                this.Father.ComDictionary.Add(Column, sapField);
                return sapField;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public virtual ICTField Item(int ColPos)
        {
            try
            {
                if (this.Father.IntComDictionary.ContainsKey(ColPos))
                {
                    return this.Father.IntComDictionary[ColPos];
                }
                // Positions use a separate cache from names, so fetching one column by name and by
                // position yields two distinct wrappers.
                SAPField sapField = new SAPField(this.Father.__Fields.Item(ColPos));
                this.Father.IntComDictionary.Add(ColPos, sapField);
                return sapField;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
