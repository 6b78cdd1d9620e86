/*
 * Wraps a SAP Business One bank statements filter COM object, passing the Country, Bank and
 * Account properties and the XML methods straight through to it. After loading from an XML file or
 * string, or saving to an XML file, the base class's Execute is called with the wrapped object and
 * the method name. The base class reaches the wrapped object through GetOriginalSapObject and
 * SetOriginalSapObject, and disposal releases it.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using System;
    using CylaLia.SAP.Wrapper;
    
    [Wraps(WrapperType = typeof(SAPbobsCOM.BankStatementsFilter))]
    class BankStatementsFilterSap : BaseCOMBridge, BankStatementsFilter
    {
        private SAPbobsCOM.BankStatementsFilter bankstatementsfilter;
        /// <summary>
        /// Backing field for Token; it lives only in this wrapper and is never passed to the COM
        /// object.
        /// </summary>
        private string iuz;

        /// <summary>
        /// Hides the base member; the private setter lets only this class replace the reference, as
        /// DisposeImp does.
        /// </summary>
        public new SAPbobsCOM.BankStatementsFilter OriginalSapObject
        {
            get { return bankstatementsfilter; }
            private set { bankstatementsfilter = value; }
        }

        public BankStatementsFilterSap(SAPbobsCOM.BankStatementsFilter __bankstatementsfilter)
        {
            bankstatementsfilter = __bankstatementsfilter;
        }

        public string Token
        {
            get { return iuz; }
            set { iuz = value; }
        }
        public string Country
        {
            get { return bankstatementsfilter.Country; }
            set { bankstatementsfilter.Country = value; }
        }
        public string Bank
        {
            get { return bankstatementsfilter.Bank; }
            set { bankstatementsfilter.Bank = value; }
        }
        public string Account
        {
            get { return bankstatementsfilter.Account; }
            set { bankstatementsfilter.Account = value; }
        }
        public void ToXMLFile(string bstrFileName)
        {
            bankstatementsfilter.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so an exception from ToXMLFile skips
            // it.
            Execute(OriginalSapObject,"ToXMLFile");


        }
        public string ToXMLString()
        {
            // Unlike the XML load and save methods, no Execute call follows here or in
            // GetXMLSchema.
            return bankstatementsfilter.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return bankstatementsfilter.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            bankstatementsfilter.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject,"FromXMLFile");


        }
        public void FromXMLString(string bstrXML)
        {
            bankstatementsfilter.FromXMLString(bstrXML);
            Execute(OriginalSapObject,"FromXMLString");


        }
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // After this, every member except Token dereferences a null field, so the wrapper must
            // not be used once disposed.
            OriginalSapObject = null;
                    }
        public override Object GetOriginalSapObject()
        {
            return bankstatementsfilter;
        }


        public override void SetOriginalSapObject(Object newObject)
        {
            // A null argument casts fine and clears the field, while an object of another type
            // throws InvalidCastException.
            bankstatementsfilter = (SAPbobsCOM.BankStatementsFilter)newObject;

        }
    }
}
