/*
 * Wraps a SAPbobsCOM RelatedDocumentCollection COM object behind the CylaLia
 * RelatedDocumentCollection interface, forwarding each call to the held object. Item and Add wrap
 * the returned RelatedDocument through Wrapper.GetWrapper with this collection as parent. They
 * then record a descriptor in the inherited disposables list and call Execute with the method
 * name. DisposeImp releases the held COM object, while SetOriginalSapObject replaces it in the
 * field that OriginalSapObject and GetOriginalSapObject both read.
 */
using System;

namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using SAP.BaseCom;
    using SAP.Common;
    using SAP.Wrapper;
    using SAPbobsCOM;



    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.RelatedDocumentCollection))]
    internal class RelatedDocumentCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.RelatedDocumentCollection
    {
        private SAPbobsCOM.RelatedDocumentCollection relateddocumentcollection;

        public SAPbobsCOM.RelatedDocumentCollection OriginalSapObject
        {
            get { return relateddocumentcollection; }
            private set { relateddocumentcollection = value; }
        }

        public RelatedDocumentCollectionSap(SAPbobsCOM.RelatedDocumentCollection __relateddocumentcollection)
        {
            relateddocumentcollection = __relateddocumentcollection;
        }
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

        public int Count
        {
            get { return relateddocumentcollection.Count; }
        }

        public CylaLia.BaseLayer.DI.RelatedDocument Item(object vtIndex)
        {
            var wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.RelatedDocument>(relateddocumentcollection.Item(vtIndex), this);
            // The descriptor keeps a lambda that calls Item again with the same vtIndex, so the
            // raw COM object can be fetched anew under the name "Item" instead of being stored.
            disposables.Add(new DisposeDecriptor { BaseObject = wrapper, GetOriginSAPValueMethod = () => relateddocumentcollection.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return wrapper;
        }

        public CylaLia.BaseLayer.DI.RelatedDocument Add()
        {
            var wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.RelatedDocument>(relateddocumentcollection.Add(), this);
            disposables.Add(new DisposeDecriptor { BaseObject = wrapper, GetOriginSAPValueMethod = () => relateddocumentcollection.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return wrapper;
        }

        public void ToXMLFile(string bstrFileName)
        {
            relateddocumentcollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, this and GetXMLSchema return the raw result without calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            var __result = relateddocumentcollection.ToXMLString();
            return __result;
        }

        public string GetXMLSchema()
        {
            var __result = relateddocumentcollection.GetXMLSchema();
            return __result;
        }

        public override void DisposeImp()
        {
            // The reference is nulled only after the COM release, so the field stops pointing at a
            // released object.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return relateddocumentcollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            this.relateddocumentcollection = (SAPbobsCOM.RelatedDocumentCollection)newObject;
        }

        /// <summary>
        /// Enumeration throws NotSupportedException, so callers must loop with Count and Item
        /// instead of foreach.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
