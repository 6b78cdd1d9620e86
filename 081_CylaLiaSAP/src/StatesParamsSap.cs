/*
 * Wraps an SAPbobsCOM StatesParams COM collection behind the StatesParams interface by forwarding
 * each member to the held COM object. Item and Add wrap the returned StateParams through
 * Wrapper.GetWrapper with this object as parent. They then record a DisposeDecriptor holding a
 * closure and the member name, and call Execute. DisposeImp releases the COM object and clears the
 * reference, so members called afterwards dereference null.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using NLog;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.StatesParams))]
    class StatesParamsSap : BaseCOMBridge, StatesParams, IBaseSap
    {
        private SAPbobsCOM.StatesParams statesparams;
        public SAPbobsCOM.StatesParams OriginalSapObject
        {
            get
            {
                return this.statesparams;
            }
            private set
            {
                this.statesparams = value;
            }
        }

        /// <summary>
        /// Stores the COM object as given, with no null check, so a null argument only fails when a
        /// member first uses it.
        /// </summary>
        public StatesParamsSap(SAPbobsCOM.StatesParams __statesparams)
        {
            this.statesparams = __statesparams;
        }

        private string token;
        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }

        public int Count
        {
            get
            {                
                return this.statesparams.Count;

            }
        }

        public StateParams Item(object vtIndex)
        {
            // Repeats the lookup with the same vtIndex, so the descriptor can fetch this element
            // again from the COM collection.
            object GetItem() {
                return this.statesparams.Item(vtIndex);
            }
            dynamic __result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.StateParams>(statesparams.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor { BaseObject = __result, GetOriginSAPValueMethod = GetItem, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return __result;
        }

        public StateParams Add()
        {
            
             // Each call of this closure runs Add on the collection again, so it adds a new
             // element rather than returning the one added below.
             object GetAdded() {
                return this.statesparams.Add();
            }
    
            dynamic __result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.StateParams>(statesparams.Add(), this);
            disposables.Add(new DisposeDecriptor { BaseObject = __result, GetOriginSAPValueMethod = GetAdded, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add"); 
            return __result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            statesparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile"); 
        }

        public string ToXMLString()
        {
            
            string __result = statesparams.ToXMLString();
            
            return __result; 
        }

        public string GetXMLSchema()
        {
            
            string __result = statesparams.GetXMLSchema();
            
            return __result; 
        }

        public override void DisposeImp()
        { 
                // The COM object is released before the reference is cleared, so nothing on this
                // wrapper should touch it afterwards.
                Memory.ReleaseCOMObject(OriginalSapObject);
                OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            
            object __result = statesparams;
            
            return __result; 
        }

        public override void SetOriginalSapObject(dynamic newObject)
        {
                // Later calls on this wrapper go to the new object.
                this.statesparams = newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws, so callers iterate through Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
