/*
 * Exposes the wrapped SAP journal entry lines COM object to the bridge base class, which can read
 * or replace it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class JournalEntries_LinesSap : BaseCOMBridge, JournalEntries_Lines, IBaseSap
    {
        public override object GetOriginalSapObject()
        {
            return journalentries_lines;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other object type, but a null passes
            // and clears the wrapped instance.
            journalentries_lines = (SAPbobsCOM.JournalEntries_Lines)newObject;
        }
    }
}
