/*
 * Adapts a SAPbobsCOM PredefinedTextsParams collection to the CylaLia PredefinedTextsParams
 * interface by forwarding each call to the held COM object. Item and Add wrap the returned child
 * through Wrapper.GetWrapper with this object as parent. They then record it in the inherited
 * disposables list and report the call by name through Execute. DisposeImp releases the COM
 * object, which ends the wrapper's usable life.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PredefinedTextsParams))]
    class PredefinedTextsParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.PredefinedTextsParams
    {
        private SAPbobsCOM.PredefinedTextsParams predefinedtextsparams;
        /// <summary>
        /// The private setter lets DisposeImp clear, and SetOriginalSapObject replace, the same
        /// field that every forwarding member reads.
        /// </summary>
        public SAPbobsCOM.PredefinedTextsParams OriginalSapObject
        {
            get => predefinedtextsparams;

            private set
            {
                predefinedtextsparams = value;
            }
        }

        public PredefinedTextsParamsSap(SAPbobsCOM.PredefinedTextsParams __predefinedtextsparams)
        {
            predefinedtextsparams = __predefinedtextsparams;
        }
        private string token;
        /// <summary>
        /// Token is only stored here and is never passed to the COM object.
        /// </summary>
        public string Token { get => token; set => token = value; }

        public int Count => predefinedtextsparams.Count;

        public CylaLia.BaseLayer.DI.PredefinedTextParams Item(object vtIndex)
        {
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PredefinedTextParams>(predefinedtextsparams.Item(vtIndex), this);
            // The lambda captures vtIndex, so running it repeats the same lookup on whatever COM
            // collection the field holds at that time.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => { return predefinedtextsparams.Item(vtIndex); }, NameMethod = "Item" });
            base.Execute(OriginalSapObject, "Item");
            return result;
        }

        public CylaLia.BaseLayer.DI.PredefinedTextParams Add()
        {
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PredefinedTextParams>(predefinedtextsparams.Add(), this);
            // This lambda calls Add on the COM collection each time it runs.
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => { return predefinedtextsparams.Add(); }, NameMethod = "Add" });
            base.Execute(OriginalSapObject, "Add");
            return result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            predefinedtextsparams.ToXMLFile(bstrFileName);
            base.Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            var result = predefinedtextsparams.ToXMLString();
            return result;
        }

        public string GetXMLSchema()
        {
            var result = predefinedtextsparams.GetXMLSchema();
            return result;
        }

        /// <summary>
        /// After this the field is null, so Count, Item, Add and the XML members would throw
        /// NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            OriginalSapObject = (SAPbobsCOM.PredefinedTextsParams)newObject;
        }

        /// <summary>
        /// Enumeration always fails; iterate with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
