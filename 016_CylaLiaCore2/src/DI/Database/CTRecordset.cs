/*
 * Defines the abstract shape of a recordset: subclasses run a query string, expose the rows
 * through a count, fields and cursor-style Move methods with start and end flags, and can render
 * the data as XML. A shared factory returns an instance with no data, and the base class itself
 * holds only the connection and a flag.
 */
using System;
using System.Diagnostics;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core2.DI.Database.SQL;
using System.Data.Common;

namespace CylaLia.Core2.DI.Database
{
    [Log("detailed")]
    public abstract class CTRecordset : IDisposable
    {
        public bool ExtendedInformations { get; set; }
        public abstract int RecordCount { get; }
        public abstract ICTFields Fields { get; }
        /// <summary>
        /// The base version does nothing, so subclasses only override it when they have data to
        /// wait for.
        /// </summary>
        public virtual void WaitForpendingDataLoad() { }
        public abstract string GetAsXML();

        public abstract void DoQuery(string Query);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        DbConnection dbConnection;
        /// <summary>
        /// The setter is internal, so only code in this assembly can attach a connection.
        /// </summary>
        public DbConnection DbConnection { get { return dbConnection; } internal set { dbConnection = value; } }


        #region static and shared code


        public static CTRecordset Empty()
        {
            // The recordset is built from an empty string, and its data is then replaced by an
            // empty table.
            SQLRecordset result = new SQLRecordset(string.Empty);
            result.data = SQLDataTable.CreateEmpty();
            return result;
        }


        #endregion

        #region Navigators
        public abstract void MoveFirst();

        public abstract void MoveLast();

        public abstract void MoveNext();

        public abstract void MovePrevious();

        public abstract bool BoF { get; }

        public abstract bool EoF { get; }

        #endregion

        public abstract void CleanMemory();

        public abstract void Dispose();
    }
}
