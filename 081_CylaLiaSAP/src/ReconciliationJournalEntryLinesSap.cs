/*
 * Wraps an SAP COM collection of reconciliation journal entry lines behind the
 * ReconciliationJournalEntryLines interface and forwards each call to the held COM object. Lines
 * returned by Item and Add are wrapped in turn, with this object as their parent, and recorded in
 * the inherited disposables list. Item, Add and ToXMLFile then report their method name through
 * Execute. The base-class overrides let the held object be read, replaced or released.
 */
using System;
using System.Collections;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ReconciliationJournalEntryLines))]
    class ReconciliationJournalEntryLinesSap : BaseCOMBridge, ReconciliationJournalEntryLines
    {
        private SAPbobsCOM.ReconciliationJournalEntryLines reconciliationjournalentrylines;
        private string psz;

        public SAPbobsCOM.ReconciliationJournalEntryLines OriginalSapObject
        {
            get
            {
                return reconciliationjournalentrylines;
            }
            private set
            {
                reconciliationjournalentrylines = value;
            }
        }
        public ReconciliationJournalEntryLinesSap(SAPbobsCOM.ReconciliationJournalEntryLines __reconciliationjournalentrylines)
        {
            reconciliationjournalentrylines = __reconciliationjournalentrylines;
        }

        /// <summary>
        /// Token only stores and returns its value, and nothing in this class reads it.
        /// </summary>
        public string Token
        {
            get
            {
                return psz;
            }
            set
            {
                psz = value;
            }
        }

        public int Count
        {
            get
            {
                return reconciliationjournalentrylines.Count;
            }
        }

        public IEnumerator GetEnumerator()
        {
            throw new NotImplementedException();
        }

        public ReconciliationJournalEntryLine Item(object vtIndex)
        {
            var ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ReconciliationJournalEntryLine>(reconciliationjournalentrylines.Item(vtIndex),this);
            // The descriptor's delegate reads the field when it is invoked, so after
            // SetOriginalSapObject it repeats Item(vtIndex) on the replacement object.
            disposables.Add(new DisposeDecriptor { BaseObject = ret, GetOriginSAPValueMethod = () => reconciliationjournalentrylines.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, nameof(Item));
            return ret;
        }

        public ReconciliationJournalEntryLine Add()
        {
            var ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ReconciliationJournalEntryLine>(reconciliationjournalentrylines.Add(),this);
            // Each time this delegate is invoked, it calls Add again on whatever object the field
            // holds at that moment.
            disposables.Add(new DisposeDecriptor { BaseObject = ret, GetOriginSAPValueMethod = () => reconciliationjournalentrylines.Add(), NameMethod = nameof(Add) });
            Execute(OriginalSapObject, nameof(Add));
            return ret;
        }

        public void ToXMLFile(string bstrFileName)
        {
            reconciliationjournalentrylines.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        public string ToXMLString()
        {
            // Unlike ToXMLFile, no Execute call follows here.
            var ret = reconciliationjournalentrylines.ToXMLString();
            return ret;
        }

        public string GetXMLSchema()
        {
            var ret = reconciliationjournalentrylines.GetXMLSchema();
            return ret;
        }

        public override void DisposeImp()
        {
            // Releases the COM reference and then clears the field, so a later call such as Count
            // would throw on null.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            var ret = reconciliationjournalentrylines;
            return ret;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object not assignable to the SAP
            // interface throws here.
            reconciliationjournalentrylines = (dynamic)newObject;
        }
    }
}
