using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.Diagnostics;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System.Collections.Generic;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class JournalEntriesSap : BaseCOMBridge, JournalEntries, IBaseSap
    {
        [Log(AttributeExclude = true)]
        [Log]
        public int Update()
        {
            // Inside an open transaction the update joins it directly; wrapping it again in a
            // single execution would open a second unit of work around the same token.
            if (TransactionManager.InTransaction(Token))
            {
                // The SAP return code is captured before Execute runs, so the caller receives the
                // DI API result rather than anything Execute produces.
                int lng = journalentries.Update(); Execute(OriginalSapObject, nameof(Update)); return lng;
            }

            // Outside a transaction the same update and Execute pair runs as one execution of its
            // own under this token.
            return TransactionManager.SingleExecutionWithoutTransaction(() => { int lng = journalentries.Update(); Execute(OriginalSapObject, nameof(Update)); return lng; }, Token);
        }

        [Log(AttributeExclude = true)]
        [Log]
        public int Remove()
        {
            // Removal follows the same rule as Update: join the open transaction, or else run as a
            // single execution.
            if (TransactionManager.InTransaction(Token))
            {
                int lng = journalentries.Remove(); Execute(OriginalSapObject, nameof(Remove)); return lng;
            }

            return TransactionManager.SingleExecutionWithoutTransaction(() => { int lng = journalentries.Remove(); Execute(OriginalSapObject, nameof(Remove)); return lng; }, Token);
        }
        /// <summary>
        /// Cancel journal entry
        /// </summary>
        /// <returns>a code indicating whether the method succeeded or failed</returns>
        [Log]
        public int Cancel()
        {
            int lRetCode;

            // Cancel neither checks for a transaction nor calls Execute, so it runs outside the
            // transaction handling used by Update and Remove.
            lRetCode = journalentries.Cancel();

            return lRetCode;
        }

        /// <summary>
        /// Close journal entry.
        /// </summary>
        /// <returns>a code indicating whether the method succeeded or failed</returns>
        [Log]
        public int Close()
        {
            int lRetCode;

            lRetCode = journalentries.Close();

            return lRetCode;
        }

        /// <summary>
        /// Sets the current line.
        /// </summary>
        /// <param name="LineNum">The line number, starting from 0.</param>
        [Log]
        public void SetCurrentLine(int LineNum)
        {
            journalentries.SetCurrentLine(LineNum);
            // Execute runs only after the line has been selected.
            Execute(OriginalSapObject, nameof(SetCurrentLine));
        }

        /// <summary>
        /// Get the JournalEntry object as XML string.
        /// </summary>
        /// <returns>The output XML string.</returns>
        [Log]
        public string GetAsXML()
        {
            return journalentries.GetAsXML();
        }
    }
}
