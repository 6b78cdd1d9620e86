/*
 * Exposes an SAPbobsCOM BOELinesParams collection through the BOELinesParams interface and hands
 * out wrapped line objects. Item and Add wrap the returned COM line with this object as parent,
 * record a DisposeDecriptor for it, then call Execute. DisposeImp releases the held COM object and
 * sets the field to null, so members that read it must not be called afterwards.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BOELinesParams))]
    class BOELinesParamsSap : BaseCOMBridge, BOELinesParams, IBaseSap
    {
        private SAPbobsCOM.BOELinesParams boelinesparams;
        private string token;

        public SAPbobsCOM.BOELinesParams OriginalSapObject
        {
            get => boelinesparams;
            private set => boelinesparams = value;
        }
        public BOELinesParamsSap(SAPbobsCOM.BOELinesParams __boelinesparams)
        {
            boelinesparams = __boelinesparams;
        }
        public string Token
        {
            get => token;
            set => token = value;
        }
        public int Count => boelinesparams.Count;

        public BOELineParams Item(object vtIndex)
        {
            var bridged = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BOELineParams>(boelinesparams.Item(vtIndex), this);
            // The lambda captures vtIndex and reads the field when invoked, not when created, so
            // it fetches the same index from whichever collection object is current at that time.
            disposables.Add(new DisposeDecriptor() { BaseObject = bridged, GetOriginSAPValueMethod = () => boelinesparams.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return bridged;
        }

        public BOELineParams Add()
        {
            var bridged = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BOELineParams>(boelinesparams.Add(), this);
            // Invoking the stored lambda calls Add on the collection again rather than returning
            // the line created here.
            disposables.Add(new DisposeDecriptor() { BaseObject = bridged, GetOriginSAPValueMethod = () => boelinesparams.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return bridged;
        }

        public void ToXMLFile(string bstrFileName)
        {
            boelinesparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, this and GetXMLSchema return without calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            return boelinesparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return boelinesparams.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return boelinesparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to runtime, throwing if newObject cannot
            // convert to BOELinesParams.
            boelinesparams = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Callers must iterate with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
