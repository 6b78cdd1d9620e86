/*
 * Loads warehouse journal lines when the object is built and exposes them read-only through
 * IWhseJournal. Both constructors store their arguments, create an empty WhseJournalLines and call
 * Getdata. Getdata runs the system query with Token, TransType and createdBy and hands the result
 * to the lines. The constructors discard the status code that Getdata returns. ClearData empties
 * the loaded lines afterwards.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using System;
using CylaLia.ProcessForce.API.Queries;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment.HelpStructures.WhseJournal
{
    class WhseJournal : IWhseJournal
    {
        string transType;
        int transNum;
        int createdBy;
        string itemCode;
        double outQty;
        WhseJournalLines lines;

        public string TransType { get { return transType; } }
        public int TransNum { get { return transNum; } }
        public int CreatedBy { get { return createdBy; } }
        public string ItemCode { get { return itemCode; } }
        public double OutQty { get { return outQty; } }
        public IWhseJournalLines Lines { get { return lines; } }


        public string Token { get; set; }

        public WhseJournal(string _Tokem, string transType, int transNum, int createdBy)
        {
            this.Token = _Tokem;
            // lines must exist before Getdata runs, because Getdata fills it from the query
            // result.
            this.lines = new WhseJournalLines(true);
            this.transType = transType;
            this.transNum = transNum;
            this.createdBy = createdBy;
            Getdata();
        }

        /// <summary>
        /// This overload leaves transNum at 0; itemCode and qty are stored but never passed to the
        /// query.
        /// </summary>
        public WhseJournal(string _Tokem, string transType, int createdBy, string itemCode, double qty)
        {
            this.lines = new WhseJournalLines(true);
            this.Token = _Tokem;
            this.transType = transType;            
            this.createdBy = createdBy;
            this.itemCode = itemCode;
            this.outQty = qty;
            Getdata();

        }

        /// <summary>
        /// Returns 0 when the lines load and 9001 when GetData reports false; if the query or
        /// the load throws, the exception is passed on to the caller.
        /// </summary>
        private int Getdata()
        {
            try
            {
                // The result set is disposed when the using block ends, whether or not the lines
                // accepted it.
                using (var rst = CylaLia.ProcessForce.API.Queries.Query.SystemQueries.GetWhsJournal(Token, TransType, createdBy))
                {
                    if (lines.GetData(rst) == true)
                    {
                        return 0;
                    }
                }

                return 9001;

            }
            catch (Exception)
            {
                // A bare throw rethrows the exception with its original stack trace intact.
                throw;
            }
        }


        [Log]
        public void ClearData()
        {
            lines.Clear();
        }
    }
}
