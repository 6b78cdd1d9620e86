/*
 * Wraps one SAPbobsCOM._GenArrObj COM object behind the _GenArrObj interface. A single field holds
 * the raw reference, and the property, the get and set overrides and disposal all read or replace
 * it.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM._GenArrObj))]
    internal class _GenArrObjSap : BaseCOMBridge, _GenArrObj
    {
        #region ......[Declaration]......

        private SAPbobsCOM._GenArrObj _genarrobj;

        public string Token { get; set; }

        public SAPbobsCOM._GenArrObj OriginalSapObject
        {
            get { return _genarrobj; }
            private set { _genarrobj = value; }
        }

        #endregion

        #region [Constructors]

        public _GenArrObjSap(SAPbobsCOM._GenArrObj ___genarrobj)
        {
            this._genarrobj = ___genarrobj;
        }

        #endregion

        #region [Public methods]

        /// <summary>
        /// Hands the wrapped object to Memory.ReleaseCOMObject, then clears the field so
        /// GetOriginalSapObject returns null afterwards.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        #endregion


        public override object GetOriginalSapObject()
        {
            return this._genarrobj;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so a non-_GenArrObj argument throws
            // RuntimeBinderException here; null is accepted.
            this._genarrobj = (dynamic)newObject;
        }
    }
}
