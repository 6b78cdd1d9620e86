/*
 * Wraps an SAPbobsCOM.TaxReportGroups COM collection behind the BaseLayer TaxReportGroups
 * interface. Item and Add wrap each returned TaxReportGroup with Wrapper.GetWrapper, passing this
 * object as parent. They then record a DisposeDecriptor in the inherited disposables list and call
 * Execute on the original object with the method name. The XML members forward straight to the COM
 * object. DisposeImp releases the COM object and clears the field.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TaxReportGroups))]
    internal partial class TaxReportGroupsSap : BaseCOMBridge, global::CylaLia.BaseLayer.DI.TaxReportGroups
    {
        SAPbobsCOM.TaxReportGroups taxreportgroups;
        public SAPbobsCOM.TaxReportGroups OriginalSapObject
        {
            get { return this.taxreportgroups; }
            private set { this.taxreportgroups = value; }
        }
        public TaxReportGroupsSap(SAPbobsCOM.TaxReportGroups __taxreportgroups)
        {
            this.taxreportgroups = __taxreportgroups;
        }

        string token;
        public string Token { get => this.token; set => this.token = value; }
        public int Count
        {
            get { return this.taxreportgroups.Count; }
        }

        public CylaLia.BaseLayer.DI.TaxReportGroup Item(object vtIndex)
        {
            // The descriptor keeps a lambda that reruns the same Item lookup with the captured
            // vtIndex, so the origin value can be fetched again later.
            dynamic item = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxReportGroup>(this.taxreportgroups.Item(vtIndex), this); this.disposables.Add(new DisposeDecriptor { BaseObject = item, GetOriginSAPValueMethod = () => this.taxreportgroups.Item(vtIndex), NameMethod = nameof(this.Item) });

            this.Execute(this.OriginalSapObject, "Item");

            return item;
        }

        public CylaLia.BaseLayer.DI.TaxReportGroup Add()
        {
            // As in Item, but the stored delegate repeats the Add call itself.
            dynamic added = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxReportGroup>(this.taxreportgroups.Add(), this); this.disposables.Add(new DisposeDecriptor { BaseObject = added, GetOriginSAPValueMethod = () => this.taxreportgroups.Add(), NameMethod = nameof(this.Add) });

            this.Execute(this.OriginalSapObject, "Add");

            return added;
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.taxreportgroups.ToXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike ToXMLFile, this and GetXMLSchema return without calling Execute.
            return this.taxreportgroups.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.taxreportgroups.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            // The field is null afterwards, so Count, Item and Add throw a NullReferenceException
            // if called after disposal.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.taxreportgroups;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an incompatible object fails
            // at this assignment.
            this.taxreportgroups = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Callers iterate with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
