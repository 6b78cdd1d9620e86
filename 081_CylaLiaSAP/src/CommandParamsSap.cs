/*
 * Wraps a raw SAP Business One COM CommandParams collection behind the CommandParams interface,
 * forwarding Count to the COM object and returning each Item as a wrapper recorded in the
 * inherited disposables list. DisposeImp releases the COM object, and the bridge base can read or
 * replace it through the Get and Set original-object overrides.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CommandParams))]
    class CommandParamsSap : BaseCOMBridge, CommandParams, IDisposable,IBaseSap
    {
        /// <summary>
        /// Raw COM collection read by Count and Item; replaced by SetOriginalSapObject and nulled
        /// by DisposeImp.
        /// </summary>
        private SAPbobsCOM.CommandParams commandparams;

        private string token;
        public SAPbobsCOM.CommandParams OriginalSapObject
        {
            get { return commandparams; }
            private set { commandparams = value; }
        }


        public CommandParamsSap(SAPbobsCOM.CommandParams __commandparams)
        {
            commandparams = __commandparams;
        }

        public string Token
        {

            get { return token; }
            set { token = value; }

        }

        public int Count
        {


            get { return commandparams.Count; }

        }

        public CommandParam Item(object Index)
        {
            var item = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CommandParam>(commandparams.Item(Index), this);
            // The lambda captures Index and reads whatever commandparams holds when it runs, so it
            // follows a later SetOriginalSapObject.
            disposables.Add(new DisposeDecriptor 
            { 
                BaseObject = item, 
                NameMethod = "Item", 
                GetOriginSAPValueMethod = () => commandparams.Item(Index) 
            });
            Execute(OriginalSapObject, "Item");
            return item;
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;

        }

        public override object GetOriginalSapObject()
        {
            return commandparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at runtime, so an object of another type fails at this
            // assignment.
            commandparams = (dynamic)newObject;

        }

        /// <summary>
        /// Enumeration always throws, so callers must loop from Count with Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
