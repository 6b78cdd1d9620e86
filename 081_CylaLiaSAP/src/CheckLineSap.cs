/*
 * Wraps one SAP Business One DI API check-line COM object behind this library's CheckLine
 * interface. Most properties pass straight through read-only, CheckKey is also writable, and the
 * three enum-valued fields go through Wrapper.ConvertEnum. The file-writing and XML-loading
 * methods call the COM method first and then pass the wrapped object and the method name to the
 * inherited Execute. Disposal releases the COM object and clears the field.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.CheckLine))]
    internal class CheckLineSap : BaseCOMBridge, CheckLine
    {
        /// <summary>
        /// The single COM object that every member reads; OriginalSapObject and
        /// Get/SetOriginalSapObject all share this field.
        /// </summary>
        private SAPbobsCOM.CheckLine checkline;

        public SAPbobsCOM.CheckLine OriginalSapObject
        {
            get => checkline;
            private set => checkline = value;
        }

        public CheckLineSap(SAPbobsCOM.CheckLine __checkline)
        {
            checkline = __checkline;
        }

        /// <summary>
        /// Token lives only in this wrapper and is never forwarded to the COM object.
        /// </summary>
        private string token;

        public string Token
        {
            get => token;
            set => token = value;
        }

        public int CheckKey
        {
            get => checkline.CheckKey;
            set => checkline.CheckKey = value;
        }

        public int CheckNumber => checkline.CheckNumber;

        public string Bank => checkline.Bank;

        public string Branch => checkline.Branch;

        public string CashCheck => checkline.CashCheck;

        public DateTime CheckDate => checkline.CheckDate;

        public string Customer => checkline.Customer;

        public double CheckAmount => checkline.CheckAmount;

        /// <summary>
        /// The COM enum value is converted to the library's own enum type, as Transferred and
        /// RejectedByBank also do.
        /// </summary>
        public BoDepositCheckEnum Deposited => Wrapper.Wrapper.ConvertEnum<BoDepositCheckEnum>(checkline.Deposited);

        public BoYesNoEnum Transferred => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(checkline.Transferred);

        public string AccountNumber => checkline.AccountNumber;

        public string CheckCurrency => checkline.CheckCurrency;

        public string FiscalID => checkline.FiscalID;

        public string OriginallyIssuedBy => checkline.OriginallyIssuedBy;

        public BoYesNoEnum RejectedByBank => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(checkline.RejectedByBank);

        public void ToXMLFile(string bstrFileName)
        {
            checkline.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns without throwing.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return checkline.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return checkline.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            checkline.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            checkline.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// Nulling the field after release makes later member access throw NullReferenceException
        /// instead of reaching a released COM object.
        /// </summary>
        public override void DisposeImp() { Common.Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null; }
        public override object GetOriginalSapObject() { return checkline; }
        /// <summary>
        /// The cast goes through dynamic, so an argument that is not a CheckLine fails with a
        /// runtime binder exception at assignment.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) { checkline = (dynamic)newObject; }
    }
}
