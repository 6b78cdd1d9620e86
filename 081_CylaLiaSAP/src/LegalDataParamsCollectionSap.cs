/*
 * Adapts an SAPbobsCOM legal data parameters collection to the LegalDataParamsCollection interface
 * by forwarding each call to the wrapped COM object. Item and Add wrap the returned COM element
 * with this object as parent, record it in the inherited disposables list, and then report the
 * call name through Execute. The base class handles cleanup through DisposeImp and can swap the
 * underlying COM object through the get and set methods.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.LegalDataParamsCollection))]
    class LegalDataParamsCollectionSap : BaseCOMBridge, LegalDataParamsCollection
    {
        private SAPbobsCOM.LegalDataParamsCollection legaldataparamscollection;
        public SAPbobsCOM.LegalDataParamsCollection OriginalSapObject
        {
            get
            {
                return legaldataparamscollection;
            }
            private set
            {
                legaldataparamscollection = value;
            }
        }


        public LegalDataParamsCollectionSap(SAPbobsCOM.LegalDataParamsCollection __legaldataparamscollection)
        {
            legaldataparamscollection = __legaldataparamscollection;
        }
        /// <summary>
        /// The token is only stored and returned here; nothing else in this class reads it.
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
        }//SAPbobsCOM.LegalDataParams
        public int Count
        {
            get
            {
                return legaldataparamscollection.Count;
            }
        }
        
        /// <summary>
        /// The descriptor keeps a delegate that repeats the same indexed lookup, so the element's
        /// COM value can be fetched again from the collection later.
        /// </summary>
        public CylaLia.BaseLayer.DI.LegalDataParams Item(Object vtIndex)
        {
            var oResult = Wrapper.Wrapper.GetWrapper(legaldataparamscollection.Item(vtIndex), this);
            base.disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = oResult, GetOriginSAPValueMethod = () => legaldataparamscollection.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return oResult;
        } //SAPbobsCOM.LegalDataParams
        public CylaLia.BaseLayer.DI.LegalDataParams
        Add()
        {
            var oResult = Wrapper.Wrapper.GetWrapper(legaldataparamscollection.Add(), this);
            base.disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = oResult, GetOriginSAPValueMethod = () => legaldataparamscollection.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return oResult;
        }
        public void
        ToXMLFile(string bstrFileName)
        {
            legaldataparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// Unlike ToXMLFile, the two XML readers return their result directly and do not call
        /// Execute.
        /// </summary>
        public string
        ToXMLString()
        {
            return legaldataparamscollection.ToXMLString();
        }
        public string
        GetXMLSchema()
        {
            return legaldataparamscollection.GetXMLSchema();
        }
        public override void
        DisposeImp()
        {
            
            // Releases the COM reference and clears the field, so the wrapper must not be used
            // after disposal.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return legaldataparamscollection;
        }

        /// <summary>
        /// The cast throws InvalidCastException for any other type, while null is accepted.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            legaldataparamscollection = (SAPbobsCOM.LegalDataParamsCollection)newObject;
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
