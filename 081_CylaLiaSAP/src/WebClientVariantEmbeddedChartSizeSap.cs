/*
 * Wraps a SAPbobsCOM WebClientVariantEmbeddedChartSize COM object behind the CylaLia.BaseLayer.DI
 * interface, forwarding each property and XML method straight to the one wrapped instance held in
 * a field. ToXMLFile, FromXMLFile and FromXMLString also pass that object and the method's name to
 * the base class's Execute after the SAP call returns. DisposeImp, GetOriginalSapObject and
 * SetOriginalSapObject let the base bridge read, replace and release that same field.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientVariantEmbeddedChartSize))]
    class WebClientVariantEmbeddedChartSizeSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChartSize
    {
        private SAPbobsCOM.WebClientVariantEmbeddedChartSize webclientvariantembeddedchartsize;
        public SAPbobsCOM.WebClientVariantEmbeddedChartSize OriginalSapObject
        {
            get { return webclientvariantembeddedchartsize; }
            private set { webclientvariantembeddedchartsize = value; }
        }

        public WebClientVariantEmbeddedChartSizeSap(SAPbobsCOM.WebClientVariantEmbeddedChartSize __webclientvariantembeddedchartsize)
        {
            webclientvariantembeddedchartsize = __webclientvariantembeddedchartsize;
        }


        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the SAP object.
        /// </summary>
        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// Nothing is cached here: each get and set goes to the COM object, so values show its
        /// current state.
        /// </summary>
        public string Guid
        {
            get { return webclientvariantembeddedchartsize.Guid; }
            set { webclientvariantembeddedchartsize.Guid = value; }
        }

        public Int32 Order
        {
            get { return webclientvariantembeddedchartsize.Order; }
            set { webclientvariantembeddedchartsize.Order = value; }
        }

        public string ColumnName
        {
            get { return webclientvariantembeddedchartsize.ColumnName; }
            set { webclientvariantembeddedchartsize.ColumnName = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            webclientvariantembeddedchartsize.ToXMLFile(bstrFileName);
            // Runs only if the SAP call returns without throwing.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return webclientvariantembeddedchartsize.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return webclientvariantembeddedchartsize.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            webclientvariantembeddedchartsize.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            webclientvariantembeddedchartsize.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The field is null after this, so GetOriginalSapObject returns null from then on.
            Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return webclientvariantembeddedchartsize;
        }

        public override void SetOriginalSapObject(Object newObject)
        {
            // The dynamic cast defers the conversion to run time, so an object of an incompatible
            // type fails at this assignment rather than at compile time.
            webclientvariantembeddedchartsize = (dynamic)newObject;
        }
    }
}
