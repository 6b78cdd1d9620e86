/*
 * Wraps a SAPbobsCOM sales opportunity source setup parameters collection behind the CylaLia
 * interface of the same name and forwards each member to the wrapped COM object. Item and Add wrap
 * the returned element with this collection as parent, record it in the inherited disposables
 * list, then call Execute with the member name. Once DisposeImp clears the field, members that
 * touch it throw NullReferenceException.
 */
using System;

using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;


namespace CylaLia.SAP
{
    /// <summary>
    /// The Wraps attribute ties this class to the SAPbobsCOM collection type it bridges.
    /// </summary>
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.SalesOpportunitySourceSetupParamsCollection))]
    class SalesOpportunitySourceSetupParamsCollectionSap : BaseCOMBridge, SalesOpportunitySourceSetupParamsCollection
    {
        private SAPbobsCOM.SalesOpportunitySourceSetupParamsCollection salesopportunitysourcesetupparamscollection = null;

        public SAPbobsCOM.SalesOpportunitySourceSetupParamsCollection OriginalSapObject
        {
            get { return this.salesopportunitysourcesetupparamscollection; }
            private set { this.salesopportunitysourcesetupparamscollection = value; }
        }

        public SalesOpportunitySourceSetupParamsCollectionSap(SAPbobsCOM.SalesOpportunitySourceSetupParamsCollection __salesopportunitysourcesetupparamscollection)
        {
            this.salesopportunitysourcesetupparamscollection = __salesopportunitysourcesetupparamscollection;
        }

        /// <summary>
        /// Token is only stored and returned here, and nothing in this class reads it.
        /// </summary>
        private string token;
        public string Token
        {
            get { return this.token; }
            set { this.token = value; }
        }
        public int Count
        {
            get { return salesopportunitysourcesetupparamscollection.Count; }
        }

        /// <summary>
        /// The descriptor keeps a delegate that repeats the same Item call with the same vtIndex on
        /// the underlying collection, under the name "Item".
        /// </summary>
        public SalesOpportunitySourceSetupParams Item(object vtIndex)
        {
            dynamic item = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SalesOpportunitySourceSetupParams>(this.salesopportunitysourcesetupparamscollection.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = item, GetOriginSAPValueMethod = () => this.salesopportunitysourcesetupparamscollection.Item(vtIndex), NameMethod = "Item" });
            this.Execute(this.OriginalSapObject, "Item");
            return item;
        }
        /// <summary>
        /// As with Item, the recorded delegate calls Add on the underlying collection again rather
        /// than holding the element returned here.
        /// </summary>
        public SalesOpportunitySourceSetupParams Add()
        {
            dynamic item = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SalesOpportunitySourceSetupParams>(this.salesopportunitysourcesetupparamscollection.Add(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = item, GetOriginSAPValueMethod = () => this.salesopportunitysourcesetupparamscollection.Add(), NameMethod = "Add" });
            this.Execute(this.OriginalSapObject, "Add");
            return item;
        }
        /// <summary>
        /// Of the XML members, only ToXMLFile calls Execute, while ToXMLString and GetXMLSchema
        /// return the COM result directly.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            this.salesopportunitysourcesetupparamscollection.ToXMLFile (bstrFileName);
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return this.salesopportunitysourcesetupparamscollection.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.salesopportunitysourcesetupparamscollection.GetXMLSchema();
        }
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override Object GetOriginalSapObject() { return salesopportunitysourcesetupparamscollection; }
        /// <summary>
        /// The cast throws InvalidCastException if newObject is not the SAPbobsCOM collection type.
        /// </summary>
        public override void SetOriginalSapObject(Object newObject) { salesopportunitysourcesetupparamscollection = (SAPbobsCOM.SalesOpportunitySourceSetupParamsCollection)newObject; }

        /// <summary>
        /// foreach over this wrapper throws, so callers walk it with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
