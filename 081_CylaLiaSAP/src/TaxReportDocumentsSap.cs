/*
 * Wraps a COM TaxReportDocuments collection behind the DI.TaxReportDocuments interface and
 * forwards each call to the held object. Item and Add wrap the returned COM element through
 * Wrapper.GetWrapper. They record it in the inherited disposables list with a delegate that can
 * obtain the COM value again, then call Execute with the method name. DisposeImp releases the held
 * COM object and clears the field.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using DI = CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(TaxReportDocuments))]
    [Log]
    class TaxReportDocumentsSap : BaseCom.BaseCOMBridge, DI.TaxReportDocuments
    {

        /// <summary>
        /// Held COM collection. SetOriginalSapObject can replace it, and DisposeImp sets it to
        /// null.
        /// </summary>
        private TaxReportDocuments taxreportdocuments;
        public TaxReportDocuments OriginalSapObject
        {
            get { return taxreportdocuments; }
            private set { taxreportdocuments = value; }
        }

        [Log]
        public TaxReportDocumentsSap(TaxReportDocuments __taxreportdocuments)
        {
            taxreportdocuments = __taxreportdocuments;
        }

        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int Count
        {
            get { return taxreportdocuments.Count; }
        }

        public DI.TaxReportDocument Item(object vtIndex)
        {
            // The wrapper is created with this bridge as its parent. The descriptor's delegate
            // reads the element again by the same vtIndex.
            object oSAPObject = Wrapper.Wrapper.GetWrapper<TaxReportDocument>(taxreportdocuments.Item(vtIndex), this);
            disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = oSAPObject, GetOriginSAPValueMethod = () => taxreportdocuments.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return (DI.TaxReportDocument)oSAPObject;
        }

        public DI.TaxReportDocument Add()
        {
            object oSAPObject = Wrapper.Wrapper.GetWrapper<TaxReportDocument>(taxreportdocuments.Add(), this);
            disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = oSAPObject, GetOriginSAPValueMethod = () => taxreportdocuments.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return (DI.TaxReportDocument)oSAPObject;
        }

        public void ToXMLFile(string bstrFileName)
        {
            taxreportdocuments.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Returns the COM result directly, with no Execute call afterwards, unlike ToXMLFile.
        /// </summary>
        public string ToXMLString()
        {
            string toXMLString = taxreportdocuments.ToXMLString();
            
            return toXMLString;
        }

        public string GetXMLSchema()
        {
            string xMLSchema = taxreportdocuments.GetXMLSchema();
            
            return xMLSchema;
        }

        public override void DisposeImp()
        {
            // The release must use the reference before it is nulled. Afterwards Count, Item and
            // the other forwarding members would dereference null.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return taxreportdocuments;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            taxreportdocuments = (TaxReportDocuments)newObject;
        }


        /// <summary>
        /// Enumeration is not supported, so callers iterate with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
