/*
 * Wraps an SAPbobsCOM InvokeParams COM object behind the layer's InvokeParams interface. Value
 * reads and writes pass through to the COM object, Token stays inside this wrapper, and disposal
 * releases the COM object.
 */
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP

{
    [Wraps(WrapperType = typeof(SAPbobsCOM.InvokeParams))]
    internal class InvokeParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InvokeParams
    {
        private SAPbobsCOM.InvokeParams invokeparams;
        private string nns;

        /// <summary>
        /// Releases the COM reference and then clears it, so any later Value access fails on a null
        /// object.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public SAPbobsCOM.InvokeParams OriginalSapObject
        {
            get { return invokeparams; }

            private set { invokeparams = value; }
        }
        public InvokeParamsSap(SAPbobsCOM.InvokeParams __invokeparams)
        {
            this.invokeparams = __invokeparams;
        }
        public override object GetOriginalSapObject()
        {
            return invokeparams;
        }
        public override void SetOriginalSapObject(object newObject)
        {

            // The dynamic cast moves the type check to run time, so a wrong object type fails
            // here.
            invokeparams = (dynamic)newObject;
        }
        /// <summary>
        /// Held only in this wrapper and never passed to the COM object.
        /// </summary>
        public string Token { get { return nns; } set { nns = value; } }
        public string Value
        {
            get { return invokeparams.Value; }
            set { invokeparams.Value = value; }
        }
    }
}
