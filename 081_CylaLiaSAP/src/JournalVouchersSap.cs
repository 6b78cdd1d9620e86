/*
 * Adapts a SAPbobsCOM JournalVouchers COM object to the BaseLayer.DI.JournalVouchers interface.
 * Each call is forwarded to the wrapped object, and then the object and the method name are passed
 * to the inherited Execute. Add checks the TransactionManager with Token to decide whether to run
 * inside an open transaction or through a one-off execution. The child JournalEntries wrapper is
 * built on first access and recorded in the inherited disposables list, while DisposeImp releases
 * the COM object itself.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Connection.Transactions;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.JournalVouchers))]
    [Log]
    class JournalVouchersSap : CylaLia.SAP.BaseCom.BaseCOMBridge, BaseLayer.DI.JournalVouchers
    {
        SAPbobsCOM.JournalVouchers journalvouchers;
        /// <summary>
        /// Holds the value behind Token, the key that Add passes to TransactionManager.
        /// </summary>
        string ntp;

        public SAPbobsCOM.JournalVouchers OriginalSapObject {
            private set
            {
                journalvouchers = value;
            }
            get
            {
                return journalvouchers;
            }

        }

        public JournalVouchersSap(SAPbobsCOM.JournalVouchers __journalvouchers)
        {
            journalvouchers = __journalvouchers;
        }
        public string Token
        {
            get
            {
                return ntp;
            }
            set
            {
                ntp = value;
            }
        }

        BaseLayer.DI.JournalEntries journalentries;
        public BaseLayer.DI.JournalEntries JournalEntries {
            get
            {
                // Built once and cached, so repeated reads return the same wrapper and add only
                // one disposables entry.
                if (journalentries == null)
                {
                    journalentries = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.JournalEntries>(journalvouchers.JournalEntries, this);
                    // The lambda reads the journalvouchers field when it runs, so it returns
                    // JournalEntries from whatever object SetOriginalSapObject last stored rather
                    // than from the first one.
                    disposables.Add(new DisposeDecriptor { BaseObject = journalentries, GetOriginSAPValueMethod = () => { return journalvouchers.JournalEntries; }, NameProperty = "JournalEntries" });
                }
            
                return journalentries;
            }
        }
        public int Add() {
            // If a transaction is open for Token, the add joins it; otherwise the same work goes
            // to SingleExecutionWithoutTransaction, whose return value is the add's result.
            if (BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                int lret= journalvouchers.Add();
                Execute(OriginalSapObject, nameof(Add));
                return lret;
            }
            else {
               return BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() => {
                    int lret = journalvouchers.Add();
                    Execute(OriginalSapObject, nameof(Add));
                    return lret;
                },Token);
            }
            
        }

        public void LoadFromXML(string FileName) {
            journalvouchers.LoadFromXML(FileName);
            Execute(OriginalSapObject, nameof(LoadFromXML));
                  }

        public void SaveToXMLHierarchy(string FileName) {
            journalvouchers.SaveToXMLHierarchy(FileName);
            Execute(OriginalSapObject, nameof(SaveToXMLHierarchy));
            }

        public override void DisposeImp()
        {
           // The field is then set to null, so members called after disposal find no wrapped
           // object.
           Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return journalvouchers;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type, and the cached
            // journalentries wrapper is left as it was.
            journalvouchers = (SAPbobsCOM.JournalVouchers)newObject;
        }
    }
}
