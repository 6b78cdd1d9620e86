/*
 * Wraps an SAP Business One DI API collection of e-way bill transporter parameters behind the
 * CylaLia DI interface. Count and the XML calls go straight to the COM object. Item and Add
 * instead wrap each returned element with Wrapper.GetWrapper, record it in the inherited
 * disposables list and then pass the call name to Execute. The members share the held COM
 * reference until DisposeImp releases it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof (SAPbobsCOM.EWBTransporterParamsCollection))]
    internal class EWBTransporterParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.EWBTransporterParamsCollection
    {
        private SAPbobsCOM.EWBTransporterParamsCollection ewbtransporterparamscollection;
        /// <summary>
        /// This value is kept only on the wrapper, and nothing here passes it to the SAP object.
        /// </summary>
        private string token;

        public SAPbobsCOM.EWBTransporterParamsCollection OriginalSapObject
        {
            get
            {
                return ewbtransporterparamscollection;
            }
            private set
            {
                ewbtransporterparamscollection = value;
            }
        }

        public EWBTransporterParamsCollectionSap(SAPbobsCOM.EWBTransporterParamsCollection __ewbtransporterparamscollection)
        {
            ewbtransporterparamscollection = __ewbtransporterparamscollection;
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
                return ewbtransporterparamscollection.Count;
            }
        }

        public CylaLia.BaseLayer.DI.EWBTransporterParams Item(object vtIndex)
        {
            // vtIndex is handed unchanged to the COM collection, so it accepts whatever index SAP
            // accepts, and this wrapper is passed along with the element.
            dynamic item = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EWBTransporterParams>(ewbtransporterparamscollection.Item(vtIndex), this);
            // The descriptor stores the element wrapper, a delegate that reaches the matching SAP
            // value again, and the method name, all in the inherited disposables list.
            disposables.Add(new DisposeDecriptor() {BaseObject = item, GetOriginSAPValueMethod = () => ewbtransporterparamscollection.Item(vtIndex), NameMethod = "Item"});
            Execute(OriginalSapObject, "Item");
            return item;
        }

        /// <summary>Adds a wrapper</summary>
        /// <returns>CylaLia.BaseLayer.DI.EWBTransporterParams.</returns>
        public CylaLia.BaseLayer.DI.EWBTransporterParams Add()
        {
            // A new SAP element is created first, and the wrapper returned here is the caller's
            // handle for filling it in.
            dynamic added = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EWBTransporterParams>(ewbtransporterparamscollection.Add(), this);
            disposables.Add(new DisposeDecriptor() {BaseObject = added, GetOriginSAPValueMethod = () => ewbtransporterparamscollection.Add(), NameMethod = "Add"});
            Execute(OriginalSapObject, "Add");
            return added;
        }

        public void ToXMLFile(string bstrFileName)
        {
            ewbtransporterparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return ewbtransporterparamscollection.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return ewbtransporterparamscollection.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            // The reference is released and then cleared, so Count, Item, Add and the XML methods
            // would meet a null reference after this.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return ewbtransporterparamscollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion checks the type only at run time, so an object that is not
            // this SAP collection fails when it is assigned.
            ewbtransporterparamscollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // The collection cannot be enumerated, so callers loop with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
