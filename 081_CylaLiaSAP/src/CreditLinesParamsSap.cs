/*
 * Exposes an SAPbobsCOM CreditLinesParams collection through the CylaLia DI CreditLinesParams
 * interface. Item and Add wrap the returned COM line with Wrapper.GetWrapper, record a
 * DisposeDecriptor in the inherited disposables list, and then call Execute with the method name.
 * ToXMLString and GetXMLSchema only forward to the COM object. The base class can read and replace
 * the wrapped object through GetOriginalSapObject and SetOriginalSapObject, and DisposeImp
 * releases it.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CreditLinesParams))]
    class CreditLinesParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CreditLinesParams, IBaseSap
    {
        private SAPbobsCOM.CreditLinesParams creditlinesparams;
        public SAPbobsCOM.CreditLinesParams OriginalSapObject
        {
            get { return creditlinesparams; }
            private set { creditlinesparams = value; }
        }

        /// <summary>
        /// The COM object is stored as given, so a null argument only fails later, when a member
        /// such as Count dereferences it.
        /// </summary>
        public CreditLinesParamsSap(SAPbobsCOM.CreditLinesParams __creditlinesparams) => this.creditlinesparams = __creditlinesparams;

        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public int Count { get { return creditlinesparams.Count; } }

        public CylaLia.BaseLayer.DI.CreditLineParams Item(object vtIndex)
        {
            var tempreturn = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CreditLineParams>(creditlinesparams.Item(vtIndex), this);
            // The descriptor keeps a lambda that calls Item again with the same vtIndex, so the
            // line can be fetched afresh from the collection.
            disposables.Add(new DisposeDecriptor() { BaseObject = tempreturn, GetOriginSAPValueMethod = () => creditlinesparams.Item(vtIndex), NameMethod = nameof(Item) });
            this.Execute(OriginalSapObject, nameof(Item));
            return tempreturn;
        }
        public CylaLia.BaseLayer.DI.CreditLineParams Add()
        {
            var tempreturn = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CreditLineParams>(creditlinesparams.Add(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = tempreturn, GetOriginSAPValueMethod = () => creditlinesparams.Add(), NameMethod = nameof(Add) });
            this.Execute(OriginalSapObject, nameof(Add));
            return tempreturn;
        }

        public void ToXMLFile(string bstrFileName)
        {
            creditlinesparams.ToXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        public string ToXMLString()
        {
            var tempreturn = creditlinesparams.ToXMLString();
            return tempreturn;
        }

        public string GetXMLSchema()
        {
            var tempreturn = creditlinesparams.GetXMLSchema();
            return tempreturn;
        }

        public override void DisposeImp()
        {
            // The field is set to null after the release, so any member used after disposal throws
            // a NullReferenceException.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        { return creditlinesparams; }
        public override void SetOriginalSapObject(object newObject)
        { creditlinesparams = (dynamic)newObject; }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // foreach over this wrapper throws, so loop with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }

}
