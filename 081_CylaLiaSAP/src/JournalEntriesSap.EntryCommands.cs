/*
 * Part of a bridge class that forwards journal entry operations to a dynamic COM object held in
 * journalentries. Each save, add, update or remove call runs on that object first, then passes
 * OriginalSapObject and the operation name to Execute; disposal releases OriginalSapObject.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using System;

namespace CylaLia.SAP
{
    internal partial class JournalEntriesSap : BaseCOMBridge, JournalEntries
    {
        public void SaveToFile(string FileName)
        {
            journalentries.SaveToFile(FileName);
            this.Execute(this.OriginalSapObject, nameof(SaveToFile));
        }
        #region IDispoasble
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Setting the reference to null after release leaves no released object in the wrapper
            // for later calls.
            OriginalSapObject = null;
        }
        #endregion
        #region IBaseSap
        public override object GetOriginalSapObject()
        {
            return this.journalentries;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast binds later member calls at run time, so an object of the wrong
            // type fails only when one of its members is used.
            journalentries = (dynamic)newObject;
        }
        #endregion IBaseSap
        private int AddJournalEntry()
        {
            // The COM call's own result is kept and returned after Execute runs.
            var a = journalentries.Add();
            this.Execute(this.OriginalSapObject, "Add");
            return a;
        }
        private int UpdateJournalEntry()
        {
            var a = journalentries.Update();
            this.Execute(this.OriginalSapObject, "Update");
            return a;
        }
        private int RemoveJournalEntry()
        {
            var a = journalentries.Remove();
            this.Execute(this.OriginalSapObject, "Remove");
            return a;
        }
    }
}
