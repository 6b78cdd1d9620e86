/*
 * Wraps an SAP DI BrazilBeverageIndexer COM object behind the CylaLia interface, forwarding each
 * property and XML call to it. The XML import and export methods also pass the wrapped object and
 * the method's name to the base class's Execute after the SAP call returns. The base class can
 * read or replace the wrapped object through the override methods, and DisposeImp releases it.
 */
using System;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(BrazilBeverageIndexer))]
    internal class BrazilBeverageIndexerSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BrazilBeverageIndexer
    {
        /// <summary>
        /// Every member forwards to this reference, so once DisposeImp has set it to null, any
        /// further property or method access throws NullReferenceException.
        /// </summary>
        private BrazilBeverageIndexer brazilbeverageindexer;
        /// <summary>
        /// Stored only in the wrapper and never passed to the SAP object.
        /// </summary>
        private string token;
        public BrazilBeverageIndexer OriginalSapObject { get => brazilbeverageindexer; private set => brazilbeverageindexer = value; }

        public BrazilBeverageIndexerSap(BrazilBeverageIndexer __brazilbeverageindexer)
        {
            brazilbeverageindexer = __brazilbeverageindexer;
        }
        public string Token { get => token; set => token = value; }

        public string BeverageGroupCode
        {
            get => brazilbeverageindexer.BeverageGroupCode;
            set => brazilbeverageindexer.BeverageGroupCode = value;
        }
        public string BeverageTableCode
        {
            get => brazilbeverageindexer.BeverageTableCode;
            set => brazilbeverageindexer.BeverageTableCode = value;
        }
        public int BeverageCommercialBrandCode
        {
            get => brazilbeverageindexer.BeverageCommercialBrandCode;
            set => brazilbeverageindexer.BeverageCommercialBrandCode = value;
        }
        public int BeverageID => brazilbeverageindexer.BeverageID;

        public void ToXMLFile(string bstrFileName)
        {
            brazilbeverageindexer.ToXMLFile(bstrFileName);

            // Runs only after the SAP call returns; if that call throws, Execute is skipped.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString() => brazilbeverageindexer.ToXMLString();

        public string GetXMLSchema() => brazilbeverageindexer.GetXMLSchema();

        public void FromXMLFile(string bstrFileName)
        {
            brazilbeverageindexer.FromXMLFile(bstrFileName);

            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            brazilbeverageindexer.FromXMLString(bstrXML);

            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Setting the reference to null after release means GetOriginalSapObject then returns
            // null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return brazilbeverageindexer;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of an unsuitable type
            // fails here rather than at compile time.
            brazilbeverageindexer = (dynamic)newObject;
        }

    }
}
