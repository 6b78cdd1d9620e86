/*
 * Adapts an SAPbobsCOM DecimalData COM object to the CylaLia.BaseLayer.DI.DecimalData interface by
 * forwarding properties and XML calls to the one wrapped instance held in a field. Context is
 * translated between the two RoundingContextEnum types through Wrapper.ConvertEnum. Calls that
 * write or load XML pass the wrapped object and method name to the base Execute once the COM call
 * returns. DisposeImp releases and clears the wrapped object.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DecimalData))]
    class DecimalDataSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DecimalData
    {
        SAPbobsCOM.DecimalData decimaldata;
        /// <summary>
        /// Kept only by this wrapper and never passed to the COM object.
        /// </summary>
        string token;
        public SAPbobsCOM.DecimalData OriginalSapObject
        {
            get
            {
                return decimaldata;
            }
            private set
            {
                decimaldata = value;
            }
        }

        public DecimalDataSap(SAPbobsCOM.DecimalData __decimaldata)
        {
            decimaldata = __decimaldata;
        }




        public string Token { get => token; set => token = value; }

        public double Value { get => decimaldata.Value; set => decimaldata.Value = value; }

        public CylaLia.BaseLayer.DI.RoundingContextEnum Context { get => CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.RoundingContextEnum>(decimaldata.Context); set => decimaldata.Context = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.RoundingContextEnum>(value); }

        public string Currency { get => decimaldata.Currency; set => decimaldata.Currency = value; }

        public void ToXMLFile(string bstrFileName)
        {
            decimaldata.ToXMLFile(bstrFileName);
            // Runs after the COM call, so Execute is skipped if writing the file throws.
            base.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string returnValue = decimaldata.ToXMLString();
            return returnValue;
        }

        public string GetXMLSchema()
        {
            string returnValue = decimaldata.GetXMLSchema();
            return returnValue;
        }

        public void FromXMLFile(string bstrFileName)
        {
            decimaldata.FromXMLFile(bstrFileName);
            base.Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            decimaldata.FromXMLString(bstrXML);
            base.Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Once this runs, the field is null, so any later property or XML call on this wrapper
            // throws NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.decimaldata;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to run time, so an object that is not a
            // DecimalData fails here with a RuntimeBinderException.
            this.decimaldata = (dynamic)newObject;
        }
    }
}
