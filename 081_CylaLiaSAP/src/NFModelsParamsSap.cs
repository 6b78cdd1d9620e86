/*
 * Wraps an SAPbobsCOM NFModelsParams COM collection behind the NFModelsParams interface and
 * forwards each call to the held COM object. Item and Add wrap the returned element through the
 * wrapper factory, with this object as parent. They then record a descriptor in disposables and
 * call Execute with the method name. DisposeImp releases the COM object and clears the reference,
 * and GetOriginalSapObject and SetOriginalSapObject expose and replace it.
 */
using System;
using System.Reflection;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.NFModelsParams))]
    class NFModelsParamsSap : BaseCOMBridge, NFModelsParams
    #region NFModelsParams Members
    {
        public NFModelsParamsSap(SAPbobsCOM.NFModelsParams __nfmodelsparams)
        {    nfmodelsparams = __nfmodelsparams;    }
        private SAPbobsCOM.NFModelsParams nfmodelsparams;
        public SAPbobsCOM.NFModelsParams OriginalSapObject
        {
            get
            {
                return nfmodelsparams;
            }
            private set
            {
               nfmodelsparams = value;
            }
        }
        #endregion

        #region DIObjectCORE Members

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
        /// <summary>
        /// Kept only in this wrapper; it is never passed to the COM object.
        /// </summary>
        private string token;
        public int Count
        {
            get { return nfmodelsparams.Count; }
        }
        #endregion

        #region NFModelsParams Members

        public NFModelParams Item(object vtIndex)
        {

            var r = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(nfmodelsparams.Item(vtIndex), this);

            // The lambda captures vtIndex, so calling GetOriginSAPValueMethod fetches the element
            // again by the same index from whatever collection nfmodelsparams holds at that time.
            disposables.Add(new DisposeDecriptor { BaseObject = r, GetOriginSAPValueMethod = () => nfmodelsparams.Item(vtIndex), NameMethod = MethodBase.GetCurrentMethod().Name });

            Execute(OriginalSapObject, System.Reflection.MethodBase.GetCurrentMethod().Name);
            return r;

        }

        public NFModelParams Add()
        {
            var r = CylaLia.SAP.Wrapper.Wrapper.GetWrapper(nfmodelsparams.Add(), this);

            // Invoking GetOriginSAPValueMethod runs nfmodelsparams.Add() again instead of
            // returning the element wrapped here.
            disposables.Add(new DisposeDecriptor { BaseObject = r, GetOriginSAPValueMethod = () => nfmodelsparams.Add(), NameMethod = MethodBase.GetCurrentMethod().Name });

            Execute(OriginalSapObject, System.Reflection.MethodBase.GetCurrentMethod().Name);
            return r;
        }

        public void ToXMLFile(string bstrFileName)
        {
            nfmodelsparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Unlike ToXMLFile, no Execute call follows.
        /// </summary>
        public string ToXMLString()
        {
            var retValue= nfmodelsparams.ToXMLString();
            return retValue;
        }
  
        public string GetXMLSchema()
        {
            var retValue = nfmodelsparams.GetXMLSchema();
            return retValue;
        }
        #endregion


        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // The private setter clears the field, so GetOriginalSapObject returns null after
            // disposal.
            OriginalSapObject = null;
        }


        public override object GetOriginalSapObject()
        {
            return nfmodelsparams;

        }


        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type; null passes through.
            nfmodelsparams = (SAPbobsCOM.NFModelsParams)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is unsupported, so callers must use Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
