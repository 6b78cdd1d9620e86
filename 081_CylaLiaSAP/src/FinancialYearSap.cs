/*
 * Wraps a SAPbobsCOM.FinancialYear COM object and forwards each property read and write to it. XML
 * file and string loads, and file saves, call the wrapped object and then pass it, with the
 * operation name, to Execute. The base class can fetch or swap the wrapped object, and DisposeImp
 * releases it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.FinancialYear))]
    internal class FinancialYearSap : BaseCOMBridge, FinancialYear
    {
        /// <summary>
        /// Backed by the same field the other members use, so an object set through
        /// SetOriginalSapObject becomes the target of every later forward.
        /// </summary>
        public SAPbobsCOM.FinancialYear OriginalSapObject { get { return financialyear; } private set { financialyear = value; } }
        private SAPbobsCOM.FinancialYear financialyear;
        string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        public FinancialYearSap(SAPbobsCOM.FinancialYear __financialyear)
        {
            financialyear = __financialyear;
        }

        /// <summary>
        /// AbsEntry and EndDate have getters only, so neither can be assigned through this wrapper.
        /// </summary>
        public int AbsEntry
        {
            get { return financialyear.AbsEntry; }
        }

        public string Code { get { return financialyear.Code; } set { financialyear.Code = value; } }
        public string Description { get { return financialyear.Description; } set { financialyear.Description = value; } }
        public DateTime StartDate { get { return financialyear.StartDate; } set { financialyear.StartDate = value; } }
        public DateTime EndDate
        {
            get { return financialyear.EndDate; }
        }

        public string AssessYear { get { return financialyear.AssessYear; } set { financialyear.AssessYear = value; } }
        public void ToXMLFile(string bstrFileName)
        {
            financialyear.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike the file and load methods, the two string-returning calls skip Execute.
        /// </summary>
        public string ToXMLString()
        {            
            return financialyear.ToXMLString();            
        }

        public string GetXMLSchema()
        {            
            return financialyear.GetXMLSchema();            
        }

        public void FromXMLFile(string bstrFileName)
        {
            financialyear.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            financialyear.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // After release the field is null, so any later member access on this wrapper
            // dereferences null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.financialyear;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is resolved at run time, so a non-matching object fails here rather
            // than at compile time.
            this.financialyear = (dynamic)newObject;
        }
    }
}
