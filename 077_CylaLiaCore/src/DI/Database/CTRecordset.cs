/*
 * Abstract recordset base: a subclass runs each query, and this class remembers the query text.
 * When the unit-testing data mode for its Token is Collecting, it also snapshots the column
 * definitions and every row into a QueryCachedData. The snapshot walks the cursor with MoveFirst
 * and MoveNext, then rewinds it. Empty returns a SQL-backed recordset over an empty table.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using CylaLia.Core.DI.Database.SQL;
using CylaLia.Core.Diagnostics;

namespace CylaLia.Core.DI.Database
{
    public abstract class CTRecordset : IDisposable
    {
        #region "Public Property"

        public string Token { get; protected set; }
        public abstract int RecordCount { get; }
        public abstract CylaLia.Core.DI.Database.ICTFields Fields { get; }
        protected string LastQuery { get; set; }

        public bool ExtendedInformations { get; set; }

        #endregion "Public Property"

        #region "Public Metods

        public abstract string GetAsXML();

        /// <summary>
        /// Column definitions are read once. Then RecordCount, not EoF, bounds the row loop, and
        /// each row becomes one list of values in column order.
        /// </summary>
        public QueryCachedData GetCachedData()
        {
            QueryCachedData retcache = new QueryCachedData();
            retcache.Query = LastQuery;
            List<QueryCachedData.CollDefinition> defctn = new List<QueryCachedData.CollDefinition>();
            retcache.Definition = defctn;
            // Rewinding first makes the snapshot start at the first record, wherever the caller
            // left the cursor.
            this.MoveFirst();
            for (int ct = 0; ct < Fields.Count; ct++)
            {
                QueryCachedData.CollDefinition coldef = new QueryCachedData.CollDefinition();
                ICTField crfld = Fields.Item(ct);
                coldef.Position = ct;
                coldef.ColName = crfld.Name;
                coldef.ColumnType = GetType(crfld.Type);
                defctn.Add(coldef);
            }
            for (int rct = 0; rct < RecordCount; rct++)
            {
                List<object> crdata = new List<object>();
                for (int fldct = 0; fldct < Fields.Count; fldct++)
                {
                    // Null is stored instead of Value, so database nulls stay distinguishable in
                    // the cached rows.
                    if (Fields.Item(fldct).IsNull() == SAPbobsCOM.BoYesNoEnum.tYES)
                        crdata.Add(null);
                    else
                        crdata.Add(Fields.Item(fldct).Value);
                }
                retcache.Values.Add(crdata);
                this.MoveNext();
            }
            // Rewinding again leaves the caller's cursor at the first record after the snapshot.
            this.MoveFirst();
            return retcache;
        }

        /// <summary>
        /// Alpha and Memo both map to String, and any unlisted field type falls back to Object; for
        /// example, db_Float yields Double.
        /// </summary>
        private Type GetType(SAPbobsCOM.BoFieldTypes sapType)
        {
            switch (sapType)
            {
                case SAPbobsCOM.BoFieldTypes.db_Alpha:
                    return typeof(String);

                case SAPbobsCOM.BoFieldTypes.db_Numeric:
                    return typeof(Int32);

                case SAPbobsCOM.BoFieldTypes.db_Date:
                    return typeof(DateTime);

                case SAPbobsCOM.BoFieldTypes.db_Float:
                    return typeof(Double);

                case SAPbobsCOM.BoFieldTypes.db_Memo:
                    return typeof(String);

                default:
                    return typeof(Object);
            }
        }

        public virtual void WaitForpendingDataLoad()
        {
        }

        public void DoQuery(string Query)
        {
            // Storing the query before execution lets GetCachedData record the query that produced
            // the current data.
            LastQuery = Query;
            DoQueryExecute(Query);
            // The check comes after DoQueryExecute, so the snapshot captures the freshly loaded
            // rows.
            if (CylaLia.Core.Testing.UnitTestingConstaints.GetMode(Token) == Core.Testing.UnitTestingConstaints.DataCollectionMode.Collecting)
                CylaLia.Core.Testing.UnitTestingConstaints.SetData(Token, GetCachedData());
        }

        public abstract void DoQueryExecute(string Query);

        public abstract void MoveFirst();

        public abstract void MoveLast();

        public abstract void MoveNext();

        public abstract void MovePrevious();

        public abstract bool BoF { get; }
        public abstract bool EoF { get; }

        public abstract void CleanMemory();

        public abstract void Dispose();

        public DbConnection DbConnection { get; internal set; }

        protected DbTransaction _dbTransaction { get; set; }

        public static CTRecordset Empty()
        {
            // An empty token is passed and the data is an empty table, giving callers a recordset
            // object instead of null.
            CylaLia.Core.DI.Database.SQL.SQLRecordset rc = new CylaLia.Core.DI.Database.SQL.SQLRecordset(String.Empty);
            rc.data = SQLDataTable.CreateEmpty();
            return rc;
        }

        /// <summary>
        /// Stored for subclasses through _dbTransaction; internal, so only this assembly attaches
        /// transactions.
        /// </summary>
        internal void SetTransaction(DbTransaction transaction)
        {
            _dbTransaction = transaction;
        }

        #endregion "Public Metods
    }
}
