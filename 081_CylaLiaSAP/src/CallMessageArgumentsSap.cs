/*
 * Wraps a SAPbobsCOM CallMessageArguments COM object behind the CylaLia.BaseLayer.DI interface and
 * forwards count, item access, creation and XML export to it. Item and Add wrap each returned COM
 * argument through Wrapper.GetWrapper with this object as parent. They also record it in the
 * inherited disposables list, together with a lambda that repeats the same COM call. DisposeImp
 * releases the held COM object, and the Get/SetOriginalSapObject overrides let the base class read
 * or replace it.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CallMessageArguments))]
    class CallMessageArgumentsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CallMessageArguments
    {
        /// <summary>
        /// The wrapped COM object that every member forwards to; it is null after DisposeImp.
        /// </summary>
        SAPbobsCOM.CallMessageArguments callmessagearguments;
        [Log]
        public SAPbobsCOM.CallMessageArguments OriginalSapObject { get { return callmessagearguments; } private set { callmessagearguments = value; } }
        [Log]
        public CallMessageArgumentsSap(SAPbobsCOM.CallMessageArguments __callmessagearguments)
        {
            callmessagearguments = __callmessagearguments;
        }
        public string Token
        {
            get;
            set;
        }
        public int Count
        {
            get
            {
                return callmessagearguments.Count;
            }
        }

        public CylaLia.BaseLayer.DI.CallMessageArgument Item(object vtIndex)
        {
            dynamic retVal;
            retVal = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CallMessageArgument>(callmessagearguments.Item(vtIndex), this);
            // The lambda reads the field when it runs, not now, so after SetOriginalSapObject it
            // calls the replacement object with the same vtIndex.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = retVal,
                GetOriginSAPValueMethod = () => callmessagearguments.Item(vtIndex),
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return retVal;
        }
        public CylaLia.BaseLayer.DI.CallMessageArgument Add()
        {
            dynamic retVal = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CallMessageArgument>(callmessagearguments.Add(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = retVal,
                GetOriginSAPValueMethod = () => callmessagearguments.Add(),
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return retVal;
        }

        public void ToXMLFile(string bstrFileName)
        {
            callmessagearguments.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            var retVal = callmessagearguments.ToXMLString();
            return retVal;
        }

        public string GetXMLSchema()
        {
            var retVal = callmessagearguments.GetXMLSchema();
            return retVal;
        }
        public override void DisposeImp()
        {
            // Clearing the field after release means any later member call, such as Count, throws
            // a NullReferenceException.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return callmessagearguments;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check, so an object of the wrong type fails here at
            // runtime with a binder exception.
            callmessagearguments = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
