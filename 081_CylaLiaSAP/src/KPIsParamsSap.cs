/*
 * Wraps a SAPbobsCOM KPIsParams COM collection behind the KPIsParams interface, forwarding Count,
 * Item, Add and the XML export calls to the one wrapped object held in kpisparams. Elements
 * returned by Item and Add are wrapped with this collection passed as the second argument. Each is
 * then recorded in the inherited disposables list with a callback that repeats the COM call. Item,
 * Add and ToXMLFile then pass their name to the inherited Execute, while ToXMLString and
 * GetXMLSchema do not. After DisposeImp clears the field, members that forward to it fail.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof (SAPbobsCOM.KPIsParams))]
    internal class KPIsParamsSap : BaseCOMBridge, KPIsParams, IBaseSap
    {
        private SAPbobsCOM.KPIsParams kpisparams;
        private string token;

        public SAPbobsCOM.KPIsParams OriginalSapObject
        {
            get { return kpisparams; }
            private set { kpisparams = value; }
        }

        public KPIsParamsSap(SAPbobsCOM.KPIsParams __kpisparams)
        {
            kpisparams = __kpisparams;
        }


        public string Token { get { return token; } set { token = value; } }

        public int Count
        {
            get { return kpisparams.Count; }
        }

        public KPIParams Item(object vtIndex)
        {
            var retObj = Wrapper.Wrapper
                .GetWrapper<SAPbobsCOM.KPIParams>(kpisparams.Item(vtIndex), this);
            // The stored lambda captures vtIndex, so it reads the element at that same index from
            // the live collection each time it runs.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = retObj,
                GetOriginSAPValueMethod = () => { return kpisparams.Item(vtIndex); },
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return retObj;
        }

        public KPIParams Add()
        {
            var retObj = Wrapper.Wrapper
                .GetWrapper<SAPbobsCOM.KPIParams>(kpisparams.Add(), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = retObj,
                GetOriginSAPValueMethod = () => { return kpisparams.Add(); },
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return retObj;
        }

        public void ToXMLFile(string bstrFileName)
        {
            kpisparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return kpisparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return kpisparams.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return kpisparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for an object of another type, while null
            // passes through and clears the field.
            kpisparams = (SAPbobsCOM.KPIsParams) newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
