/*
 * Wraps a SAPbobsCOM BankStatementParams COM object behind the BankStatementParams interface.
 * Reads and the XML methods are forwarded straight to it, and InternalNumber is the only SAP
 * property that can be set. The two status fields are turned into the layer's own enums. The
 * wrapped object can be replaced through SetOriginalSapObject and is released in DisposeImp.
 * Members must not be used after disposal, because the forwarders dereference the field that
 * DisposeImp clears.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(global::SAPbobsCOM.BankStatementParams))]
    class BankStatementParamsSap : BaseCOMBridge, BankStatementParams
    {
        /// <summary>
        /// OriginalSapObject, GetOriginalSapObject and SetOriginalSapObject all use this one field,
        /// so replacing it through any of them redirects every forwarding member.
        /// </summary>
        global::SAPbobsCOM.BankStatementParams bankstatementparams = null;
        public new SAPbobsCOM.BankStatementParams OriginalSapObject { get { return bankstatementparams; } private set { bankstatementparams = value; } }

        public BankStatementParamsSap(global::SAPbobsCOM.BankStatementParams __bankstatementparams)
        {
            bankstatementparams = __bankstatementparams;
        }
        /// <summary>
        /// Token is held only in the wrapper and is never passed to the SAP object.
        /// </summary>
        private string token;
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }
        public System.Int32 InternalNumber { get { return bankstatementparams.InternalNumber; } set { bankstatementparams.InternalNumber = value; } }
        public System.Int32 BankAccountKey { get { return bankstatementparams.BankAccountKey; } }
        public System.String StatementNumber { get { return bankstatementparams.StatementNumber; } }
        public System.DateTime StatementDate { get { return bankstatementparams.StatementDate; } }
        /// <summary>
        /// The COM enum is boxed to object before ConvertEnum maps it to the layer's
        /// BankStatementStatusEnum.
        /// </summary>
        public CylaLia.BaseLayer.DI.BankStatementStatusEnum Status { get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BankStatementStatusEnum>((object)bankstatementparams.Status); } }
        public CylaLia.BaseLayer.DI.BoYesNoEnum Imported { get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>((object)bankstatementparams.Imported); } }
        public System.Double StartingBalanceF { get { return bankstatementparams.StartingBalanceF; } }
        public System.Double EndingBalanceF { get { return bankstatementparams.EndingBalanceF; } }
        public System.String Currency { get { return bankstatementparams.Currency; } }
        public System.Double StartingBalanceL { get { return bankstatementparams.StartingBalanceL; } }
        public System.Double EndingBalanceL { get { return bankstatementparams.EndingBalanceL; } }
        public void ToXMLFile(string bstrFileName)
        {
            bankstatementparams.ToXMLFile(bstrFileName);
            // Execute is called only after the SAP call returns, with the wrapped object and the
            // method name, so a throwing SAP call skips it.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            // Unlike the file and load methods, ToXMLString and GetXMLSchema return without
            // calling Execute.
            return bankstatementparams.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return bankstatementparams.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            bankstatementparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            bankstatementparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // The field is cleared after release so the wrapper no longer holds the freed COM
            // reference.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return bankstatementparams;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // Assigning from dynamic checks the type at run time, so an object that cannot convert
            // to BankStatementParams throws a binder exception here.
            bankstatementparams = (dynamic)newObject;
        }
    }
}
