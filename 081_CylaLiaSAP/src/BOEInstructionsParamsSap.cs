/*
 * Wraps a SAPbobsCOM BOEInstructionsParams COM collection behind the CylaLia.BaseLayer.DI
 * interface by forwarding calls to the held COM object. Item and Add wrap each returned element
 * through Wrapper.GetWrapper with this wrapper as parent, record it in disposables, then call
 * Execute with the method name. DisposeImp releases the held COM object, and the base class can
 * read or replace it through GetOriginalSapObject and SetOriginalSapObject.
 */
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using SAPbobsCOM;

    [Wraps(WrapperType = typeof(SAPbobsCOM.BOEInstructionsParams))]
    internal class BOEInstructionsParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BOEInstructionsParams
    {
        private SAPbobsCOM.BOEInstructionsParams boeinstructionsparams;
        private string _token;

        public SAPbobsCOM.BOEInstructionsParams OriginalSapObject
        {
            get => boeinstructionsparams;

            private set => boeinstructionsparams = value;
        }

        public BOEInstructionsParamsSap(SAPbobsCOM.BOEInstructionsParams __boeinstructionsparams)

        {
            boeinstructionsparams = __boeinstructionsparams;
        }

        public string Token { get => _token; set => _token = value; }
        public int Count => boeinstructionsparams.Count;

        public CylaLia.BaseLayer.DI.BOEInstructionParams Item(object vtIndex)
        {
            var temp = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BOEInstructionParams>(boeinstructionsparams.Item(vtIndex), this);
            // The descriptor pairs the element wrapper with a delegate that repeats the same Item
            // call on the captured vtIndex.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = temp,
                GetOriginSAPValueMethod = () => boeinstructionsparams.Item(vtIndex),
                NameMethod = nameof(Item)
            });
            Execute(OriginalSapObject, nameof(Item));
            return temp;
        }

        public CylaLia.BaseLayer.DI.BOEInstructionParams Add()
        {
            var temp = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BOEInstructionParams>(boeinstructionsparams.Add(), this);
            // Here the delegate calls Add itself, so each time it is invoked, Add runs again on
            // the COM collection.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = temp,
                GetOriginSAPValueMethod = () => boeinstructionsparams.Add(),
                NameMethod = nameof(Add)
            });
            Execute(OriginalSapObject, nameof(Add));
            return temp;
        }

        public void ToXMLFile(string bstrFileName)
        {
            boeinstructionsparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(ToXMLFile));

        }

        public string ToXMLString()
        {
            // Unlike Item, Add and ToXMLFile, this and GetXMLSchema return the COM result without
            // calling Execute.
            return boeinstructionsparams.ToXMLString();

        }

        public string GetXMLSchema()
        {
            return boeinstructionsparams.GetXMLSchema();

        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field through the private setter leaves later calls on this wrapper
            // holding null.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return boeinstructionsparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime, so an object that does not match
            // the COM interface fails here.
            boeinstructionsparams = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
