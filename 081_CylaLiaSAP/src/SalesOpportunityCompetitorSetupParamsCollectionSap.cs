/*
 * Wraps an SAP Business One DI API SalesOpportunityCompetitorSetupParamsCollection COM object
 * behind the BaseLayer DI interface, forwarding each call to the held object. Item and Add wrap
 * the returned element with this collection as its parent. They then log the wrapper in the
 * inherited disposables list with a delegate that can fetch it again, and pass the method name to
 * Execute. DisposeImp releases the COM object and nulls the field, so forwarding members should
 * not be called after disposal.
 */
namespace CylaLia.SAP
{
    using System;

    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;

    using PostSharp;
    using PostSharp.Patterns.Diagnostics;

    using SAPbobsCOM;

    using CoreLayer = BaseLayer;

    [Wrapper.Wraps(WrapperType = typeof(SalesOpportunityCompetitorSetupParamsCollection))]
    internal class SalesOpportunityCompetitorSetupParamsCollectionSap : BaseCOMBridge, CoreLayer.DI.SalesOpportunityCompetitorSetupParamsCollection, IDisposable, CoreLayer.IBaseSap
    {
        /// <summary>
        /// The field behind OriginalSapObject; every forwarding member reads it directly, so
        /// SetOriginalSapObject retargets them all at once.
        /// </summary>
        private SalesOpportunityCompetitorSetupParamsCollection salesopportunitycompetitorsetupparamscollection;

        public SAPbobsCOM.SalesOpportunityCompetitorSetupParamsCollection OriginalSapObject { get => salesopportunitycompetitorsetupparamscollection; private set => salesopportunitycompetitorsetupparamscollection = value; }

        public SalesOpportunityCompetitorSetupParamsCollectionSap(SAPbobsCOM.SalesOpportunityCompetitorSetupParamsCollection __salesopportunitycompetitorsetupparamscollection)
        {
            salesopportunitycompetitorsetupparamscollection = __salesopportunitycompetitorsetupparamscollection;
        }

        /// <summary>
        /// Plain storage for Token; nothing shown here reads it.
        /// </summary>
        string __BaseLayerDI_SalesOpportunityCompetitorSetupParamsCollection_Token;

        public string Token { get => __BaseLayerDI_SalesOpportunityCompetitorSetupParamsCollection_Token; set => __BaseLayerDI_SalesOpportunityCompetitorSetupParamsCollection_Token = value; }

        public int Count => salesopportunitycompetitorsetupparamscollection.Count;

        public CylaLia.BaseLayer.DI.SalesOpportunityCompetitorSetupParams Item(object vtIndex)
        {
            // The result is held as dynamic and only cast to the BaseLayer interface on return.
            dynamic ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SalesOpportunityCompetitorSetupParams>(salesopportunitycompetitorsetupparamscollection.Item(vtIndex), this);
            // The descriptor keeps the wrapper, the method name and a lambda that calls the SAP
            // member again with the same vtIndex.
            disposables.Add(new DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = () => salesopportunitycompetitorsetupparamscollection.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return (BaseLayer.DI.SalesOpportunityCompetitorSetupParams)ret;
        }

        public CylaLia.BaseLayer.DI.SalesOpportunityCompetitorSetupParams Add()
        {
            dynamic ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SalesOpportunityCompetitorSetupParams>(salesopportunitycompetitorsetupparamscollection.Add(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = ret, GetOriginSAPValueMethod = () => salesopportunitycompetitorsetupparamscollection.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return (BaseLayer.DI.SalesOpportunityCompetitorSetupParams)ret;
        }

        public void ToXMLFile(string bstrFileName)
        {
            salesopportunitycompetitorsetupparamscollection.ToXMLFile(bstrFileName);
            // Only ToXMLFile, Item and Add report to Execute; ToXMLString and GetXMLSchema return
            // the SAP result directly.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            var ret = salesopportunitycompetitorsetupparamscollection.ToXMLString();
            return ret;
        }

        public string GetXMLSchema()
        {
            var ret = salesopportunitycompetitorsetupparamscollection.GetXMLSchema();
            return ret;
        }

        public override void DisposeImp()
        {
            // Releases the COM reference first, then clears the property so it no longer points at
            // the released object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Swaps in the new object cast to the SAP collection type; a different type throws
            // InvalidCastException, and the previous object is not released here.
            salesopportunitycompetitorsetupparamscollection = (SAPbobsCOM.SalesOpportunityCompetitorSetupParamsCollection)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not offered; callers go through Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
