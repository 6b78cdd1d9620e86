/*
 * Wraps a SAPbobsCOM TerminationReasonParamsCollection COM object behind the CylaLia
 * TerminationReasonParamsCollection interface, forwarding count, item lookup, add and XML export
 * to it. Item and Add wrap each returned element through Wrapper.GetWrapper with this collection
 * as parent. They then record it in the inherited disposables list with a delegate that fetches
 * the raw object again, and call Execute with the operation name. DisposeImp releases the wrapped
 * COM reference and SetOriginalSapObject replaces it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TerminationReasonParamsCollection))]
    class TerminationReasonParamsCollectionSap : BaseCOMBridge, TerminationReasonParamsCollection
    {
        /// <summary>
        /// Raw COM reference that every member forwards to; it is null after DisposeImp, so members
        /// called later throw NullReferenceException.
        /// </summary>
        SAPbobsCOM.TerminationReasonParamsCollection terminationreasonparamscollection;
        public SAPbobsCOM.TerminationReasonParamsCollection OriginalSapObject { get { return terminationreasonparamscollection; } private set { terminationreasonparamscollection = value; } }


        public TerminationReasonParamsCollectionSap(SAPbobsCOM.TerminationReasonParamsCollection __terminationreasonparamscollection)
        {
            this.terminationreasonparamscollection = __terminationreasonparamscollection;
        }

        /// <summary>
        /// Token is only stored and returned here; nothing in this class reads it.
        /// </summary>
        string token;
        public string Token { get { return token; } set { token = value; } }


        public int Count { get { return terminationreasonparamscollection.Count; } }

        public TerminationReasonParams Item(object vtIndex)
        {
            dynamic item = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TerminationReasonParams>(terminationreasonparamscollection.Item(vtIndex), this);
            // The lambda captures vtIndex so the descriptor can fetch the same raw element again
            // by that index.
            disposables.Add(new DisposeDecriptor { BaseObject = item, GetOriginSAPValueMethod = () => terminationreasonparamscollection.Item(vtIndex), NameMethod = "Item" });
            this.Execute(this.OriginalSapObject, "Item");
            return item;
        }
        public TerminationReasonParams Add()
        {
            dynamic add = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TerminationReasonParams>(terminationreasonparamscollection.Add(), this);
            disposables.Add(new DisposeDecriptor { BaseObject = add, GetOriginSAPValueMethod = () => terminationreasonparamscollection.Add(), NameMethod = "Add" });
            this.Execute(this.OriginalSapObject, "Add");
            return add;
        }

        public void ToXMLFile(string bstrFileName)
        {
            terminationreasonparamscollection.ToXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Returns the COM string unchanged, without the Execute call that ToXMLFile makes.
            string v = terminationreasonparamscollection.ToXMLString();
            return v;
        }

        public string GetXMLSchema()
        {

            string v = terminationreasonparamscollection.GetXMLSchema();
            return v;
        }

        public override void DisposeImp()
        {
            // The release must come before nulling, because the property is the only handle to the
            // COM object.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.terminationreasonparamscollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {

            // The cast throws InvalidCastException if newObject is not a
            // TerminationReasonParamsCollection.
            this.terminationreasonparamscollection = (SAPbobsCOM.TerminationReasonParamsCollection)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws, so callers walk the elements with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
