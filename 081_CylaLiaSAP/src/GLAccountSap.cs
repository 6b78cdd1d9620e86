/*
 * Wraps one SAP Business One COM GLAccount object behind the GLAccount interface by passing every
 * property get and set straight through to it. ToXMLFile, FromXMLFile and FromXMLString call the
 * COM method first and then hand the object and the method name to the base class's Execute.
 * DisposeImp releases the COM object and clears the field, so members must not be used after
 * disposal.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.GLAccount))]
    class GLAccountSap :BaseCOMBridge, GLAccount
    {
        SAPbobsCOM.GLAccount glaccount;
        public SAPbobsCOM.GLAccount OriginalSapObject
        {
            get => glaccount;
            private set => glaccount = value;
        }

        public GLAccountSap(SAPbobsCOM.GLAccount __glaccount)
        {
            glaccount = __glaccount;
        }


        /// <summary>
        /// Token lives only in this wrapper and is never copied to or from the COM object.
        /// </summary>
        string token;
        public string Token { get => token; set => token = value; }

        /// <summary>
        /// Each property reads or writes the COM object directly, so after DisposeImp it throws a
        /// NullReferenceException.
        /// </summary>
        public string Code { get => glaccount.Code; set => glaccount.Code = value; }
        public DateTime DueDate { get => glaccount.DueDate; set => glaccount.DueDate = value; }
        public double Debit { get => glaccount.Debit; set => glaccount.Debit = value; }
        public double Credit { get => glaccount.Credit; set => glaccount.Credit = value; }
        public double SystemDebit { get => glaccount.SystemDebit; set => glaccount.SystemDebit = value; }
        public double SystemCredit { get => glaccount.SystemCredit; set => glaccount.SystemCredit = value; }
        public double ForeignDebit { get => glaccount.ForeignDebit; set => glaccount.ForeignDebit = value; }
        public double ForeignCredit { get => glaccount.ForeignCredit; set => glaccount.ForeignCredit = value; }
        public string ForeignCurrency { get => glaccount.ForeignCurrency; set => glaccount.ForeignCurrency = value; }

        public void ToXMLFile(string bstrFileName)
        {
            glaccount.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns; ToXMLString and GetXMLSchema skip this
            // step.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return glaccount.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return glaccount.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            glaccount.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            glaccount.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The field is cleared after the release so later calls hit null instead of a released
            // COM object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return glaccount;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts only at run time, so a newObject that isn't a GLAccount
            // throws here rather than failing to compile.
            glaccount = (dynamic)newObject;
        }
    }
}
