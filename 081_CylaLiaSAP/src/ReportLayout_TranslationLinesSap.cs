/*
 * Adapts a SAPbobsCOM ReportLayout_TranslationLines collection to the CylaLia.BaseLayer.DI
 * interface by forwarding each call to the held COM object. Item and Add wrap the returned SAP
 * line with Wrapper.GetWrapper, record it in the inherited disposables list, then pass the
 * operation name to Execute. Once DisposeImp has released the COM object and cleared the
 * reference, any further member call throws NullReferenceException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ReportLayout_TranslationLines))]
    class ReportLayout_TranslationLinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ReportLayout_TranslationLines
    {
        public SAPbobsCOM.ReportLayout_TranslationLines OriginalSapObject { get; private set; }

        /// <summary>
        /// Token is stored only in this field and is never passed to the SAP object.
        /// </summary>
        string token;

        public ReportLayout_TranslationLinesSap(SAPbobsCOM.ReportLayout_TranslationLines __reportlayout_translationlines)
        {
           OriginalSapObject = __reportlayout_translationlines;
        }

        #region ReportLayout_TranslationLines Members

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
        public int Count
        {
            get { return OriginalSapObject.Count; }
        }
        public System.Collections.IEnumerator GetEnumerator()
        {
            // A foreach over this wrapper throws, so lines are reached through Count and Item
            // instead.
            throw new NotSupportedException();
        }
        public CylaLia.BaseLayer.DI.ReportLayout_TranslationLine Item(object vtIndex)
        {
            var mod = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ReportLayout_TranslationLine>(OriginalSapObject.Item(vtIndex),this);
            // The lambda captures vtIndex and calls Item again, so the descriptor can fetch the
            // same SAP line anew instead of holding the current reference.
            disposables.Add(new DisposeDecriptor { BaseObject = mod, NameMethod = "Item", GetOriginSAPValueMethod = () => { return OriginalSapObject.Item(vtIndex); } });
            Execute(OriginalSapObject, "Item");
            CylaLia.BaseLayer.DI.ReportLayout_TranslationLine item = mod;
            return item;

        }
        public CylaLia.BaseLayer.DI.ReportLayout_TranslationLine Add()
        {
            var mod = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ReportLayout_TranslationLine>(OriginalSapObject.Add(),this);
            disposables.Add(new DisposeDecriptor { BaseObject = mod, NameMethod = "Add", GetOriginSAPValueMethod = () => { return OriginalSapObject.Add(); } });
            Execute(OriginalSapObject, "Add");
            CylaLia.BaseLayer.DI.ReportLayout_TranslationLine item = mod;
            return item;
        }
        public void ToXMLFile(string bstrFileName)
        {
            OriginalSapObject.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            // Unlike the mutating calls, the XML readers return the SAP result directly without
            // calling Execute.
            var __ret = OriginalSapObject.ToXMLString();
            return __ret;
        }
        public string GetXMLSchema()
        {
            var __ret = OriginalSapObject.GetXMLSchema();
            return __ret;
        }
        public void Remove(object vtIndex)
        {
            OriginalSapObject.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
        }
        #endregion
        #region Destructor
        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared, so the reference is
            // still set when it is handed to ReleaseCOMObject.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        #endregion
        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type, while null passes through
            // unchanged.
            OriginalSapObject = (SAPbobsCOM.ReportLayout_TranslationLines)newObject;
        }
    }
}
