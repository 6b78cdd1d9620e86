/*
 * Adapts an SAP Business One DI API reconciliation journal entry line COM object to the
 * CylaLia.BaseLayer.DI interface by forwarding each member to the wrapped instance held in one
 * field. Only TransactionNumber and LineNumber can be written; the other line data is read-only.
 * XML import and file export call the COM object first and then call Execute with the same object
 * and the method name. String export and schema retrieval return the COM result directly.
 * DisposeImp releases the COM object and clears the field, so no member should be used afterwards.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ReconciliationJournalEntryLine))]
    class ReconciliationJournalEntryLineSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ReconciliationJournalEntryLine
    {
        /// <summary>
        /// This is the single wrapped instance that every forwarding member reads; after DisposeImp
        /// it is null, so any property access throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.ReconciliationJournalEntryLine reconciliationjournalentryline;
        public SAPbobsCOM.ReconciliationJournalEntryLine OriginalSapObject
        {
            get { return reconciliationjournalentryline; }
            // The setter is private so that DisposeImp can clear the reference through the
            // property.
            private set { reconciliationjournalentryline = value; }
        }

        public ReconciliationJournalEntryLineSap(SAPbobsCOM.ReconciliationJournalEntryLine __reconciliationjournalentryline)
        {
            this.reconciliationjournalentryline = __reconciliationjournalentryline;
        }

        /// <summary>
        /// This value is kept only in the wrapper and is never passed to the COM object.
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// Writes go straight to the COM line, and this property and LineNumber are the only
        /// settable line fields.
        /// </summary>
        public int TransactionNumber { get { return reconciliationjournalentryline.TransactionNumber; } set { reconciliationjournalentryline.TransactionNumber = value; } }
        public int LineNumber { get { return reconciliationjournalentryline.LineNumber; } set { reconciliationjournalentryline.LineNumber = value; } }
        public DateTime PostingDate { get { return reconciliationjournalentryline.PostingDate; } }
        public DateTime DueDate { get { return reconciliationjournalentryline.DueDate; } }
        public string Ref1 { get { return reconciliationjournalentryline.Ref1; } }
        public string Ref2 { get { return reconciliationjournalentryline.Ref2; } }
        public string Ref3 { get { return reconciliationjournalentryline.Ref3; } }
        public double DebitAmount { get { return reconciliationjournalentryline.DebitAmount; } }
        public double CreditAmount { get { return reconciliationjournalentryline.CreditAmount; } }
        public string Details { get { return reconciliationjournalentryline.Details; } }

        public void ToXMLFile(string bstrFileName)
        {
            try
            {
                reconciliationjournalentryline.ToXMLFile(bstrFileName);
                // Execute runs only after the COM export returns; if the export throws, Execute is
                // skipped and the exception propagates.
                Execute(OriginalSapObject, "ToXMLFile");
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the exception with its original stack trace intact.
                throw;
            }
        }

        public string ToXMLString()
        {
            try
            {
                // Unlike the file export, no Execute call follows this one.
                return reconciliationjournalentryline.ToXMLString();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public string GetXMLSchema()
        {
            try
            {
                return reconciliationjournalentryline.GetXMLSchema();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public void FromXMLFile(string bstrFileName)
        {
            try
            {
                reconciliationjournalentryline.FromXMLFile(bstrFileName);
                // This keeps the same order as ToXMLFile: load into the COM object first, then
                // call Execute with the method name.
                Execute(OriginalSapObject, "FromXMLFile");
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public void FromXMLString(string bstrXML)
        {
            try
            {
                reconciliationjournalentryline.FromXMLString(bstrXML);
                Execute(OriginalSapObject, "FromXMLString");
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public override void DisposeImp()
        {
            try
            {
                // The COM reference is released before the field is cleared; once it is cleared,
                // GetOriginalSapObject returns null.
                Common.Memory.ReleaseCOMObject(OriginalSapObject);
                OriginalSapObject = null;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public override object GetOriginalSapObject()
        {
            try
            {
                 return reconciliationjournalentryline;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public override void SetOriginalSapObject(object newObject)
        {
            try
            {
                // The dynamic cast defers the type check to run time, so an object that does not
                // match fails here with a runtime binder exception, while null is accepted.
                reconciliationjournalentryline = (dynamic)newObject;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
