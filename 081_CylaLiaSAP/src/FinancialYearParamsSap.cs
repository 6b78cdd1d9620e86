/*
 * Wraps an SAPbobsCOM FinancialYearParams COM object behind the BaseLayer.DI.FinancialYearParams
 * interface, forwarding property access and XML conversion to the held object. Export to file and
 * both XML loads run the COM call first, then pass the object to the inherited Execute with the
 * method name. DisposeImp releases the object and clears the field, so members used afterwards
 * fail on null.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(FinancialYearParams))]
    class FinancialYearParamsSap : BaseCOMBridge, BaseLayer.DI.FinancialYearParams
    {
        private FinancialYearParams financialyearparams;

        public FinancialYearParams OriginalSapObject
        {
            [Log]
            get { return financialyearparams; }
            [Log]
            private set { financialyearparams = value; }
        }

        [Log]
        public FinancialYearParamsSap(FinancialYearParams __financialyearparams)
        {
            financialyearparams = __financialyearparams;
        }
        /// <summary>
        /// Held only by this wrapper and never passed to the COM object.
        /// </summary>
        string token;
        public string Token
        {
            [Log]
            get
            {
                return token;
            }
            [Log]
            set
            {
                token = value;
            }
        }
        [Log]
        public int AbsEntry
        {
            get
            {
                return financialyearparams.AbsEntry;
            }
            set
            {
                financialyearparams.AbsEntry = value;

            }
        }

        /// <summary>
        /// Read-only here: Code and Description have no setter.
        /// </summary>
        [Log]
        public string Code
        {
            get { return financialyearparams.Code; }
        }

        [Log]
        public string Description
        {
            get { return financialyearparams.Description; }
        }

        [Log]
        public void ToXMLFile(string bstrFileName)
        {
            financialyearparams.ToXMLFile(bstrFileName);
            // Reached only if the COM call returned without throwing.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        [Log]
        public string ToXMLString()
        {
            // Unlike the file and load methods, ToXMLString and GetXMLSchema do not call Execute.
            string result = financialyearparams.ToXMLString();
            return result;
        }

        [Log]
        public string GetXMLSchema()
        {
            string result = financialyearparams.GetXMLSchema();
            return result;
        }

        [Log]
        public void FromXMLFile(string bstrFileName)
        {
            financialyearparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        [Log]
        public void FromXMLString(string bstrXML)
        {
            financialyearparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        [Log]
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field makes later member calls throw NullReferenceException instead of
            // touching a released object.
            OriginalSapObject = null;
        }

        [Log]
        public override object GetOriginalSapObject()
        {
            object result = financialyearparams;
            return result;
        }

        [Log]
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object not implementing
            // FinancialYearParams fails here, while null is stored as is.
            financialyearparams = (dynamic)newObject;
        }
    }
}
