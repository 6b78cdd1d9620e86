/*
 * Adapts a SAP Business One DI API SectionsParams COM collection to the
 * BaseLayer.DI.SectionsParams interface by forwarding each member to the wrapped object. Item and
 * Add wrap each returned SectionParams through Wrapper.GetWrapper with this object as parent,
 * record it in the inherited disposables list with a lambda that repeats the same call, and then
 * pass the collection to Execute. DisposeImp releases the COM reference, after which the wrapper
 * holds null.
 */
using CylaLia.BaseLayer.DI;
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using SAPbobsCOM;
using NLog;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.SectionsParams))]
    internal class SectionsParamsSap : BaseCOMBridge, BaseLayer.DI.SectionsParams
    {
        private SAPbobsCOM.SectionsParams sectionsparams;
        private string token;

        public SAPbobsCOM.SectionsParams OriginalSapObject
        {
            get
            {
                return sectionsparams;
            }

            private set
            {
                sectionsparams = value;
            }
        }

        public SectionsParamsSap(SAPbobsCOM.SectionsParams __sectionsparams)
        {
            sectionsparams = __sectionsparams;
        }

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
            get
            {
                return sectionsparams.Count;
            }
        }

        public BaseLayer.DI.SectionParams Item(object vtIndex)
        {
            // vtIndex goes unchanged to the COM Item call, which takes an object index; the lambda
            // captures vtIndex, so the descriptor repeats the lookup with the same index.
            object result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SectionParams>(sectionsparams.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => { return (sectionsparams.Item(vtIndex)); }, NameMethod = "Item", });
            Execute(OriginalSapObject, "Item");
            return (BaseLayer.DI.SectionParams)result;
        }

        public BaseLayer.DI.SectionParams Add()
        {
            object result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SectionParams>(sectionsparams.Add(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => { return (sectionsparams.Add()); }, NameMethod = "Add", });
            Execute(OriginalSapObject, "Add");
            return (BaseLayer.DI.SectionParams)result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            sectionsparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string result = sectionsparams.ToXMLString();
            return result;
        }

        public string GetXMLSchema()
        {
            string result = sectionsparams.GetXMLSchema();
            return result;
        }

        public override void DisposeImp()
        {
            // Releases the COM reference before clearing the field, so GetOriginalSapObject
            // returns null afterwards.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            object result = sectionsparams;
            return result;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException when newObject is not a SectionsParams; a null
            // newObject is accepted.
            sectionsparams = (SAPbobsCOM.SectionsParams)(newObject);
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported; iterate with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
