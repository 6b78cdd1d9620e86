/*
 * Forwards a business partner's bank-account line properties and operations to the wrapped
 * SAPbobsCOM object, converting the SEPA sequence type between the SAPbobsCOM and base-layer
 * enums. Each line operation calls the wrapped object first, then passes OriginalSapObject and the
 * operation's name to Execute. Disposal releases that COM object.
 */
using CylaLia.BaseLayer;
using System;
using CBLDI = CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class BPBankAccountsSap : BaseCOMBridge, CBLDI.BPBankAccounts
    {
        public System.DateTime MandateExpDate { get => bpbankaccounts.MandateExpDate; set => bpbankaccounts.MandateExpDate = value; }
        public CBLDI.SEPASequenceTypeEnum SEPASeqType { get => Wrapper.Wrapper.ConvertEnum<CBLDI.SEPASequenceTypeEnum>(bpbankaccounts.SEPASeqType); set => bpbankaccounts.SEPASeqType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.SEPASequenceTypeEnum>(value); }

        public void SetCurrentLine(int LineNum)
        {
            bpbankaccounts.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }
        public void Add()
        {
            bpbankaccounts.Add();
            Execute(OriginalSapObject, "Add");
        }
        public void Delete()
        {
            bpbankaccounts.Delete();
            Execute(OriginalSapObject, "Delete");
        }
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field after release leaves this bridge holding no reference to the
            // released COM object.
            this.OriginalSapObject = null;
        }
    }
}
