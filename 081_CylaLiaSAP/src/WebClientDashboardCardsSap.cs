/*
 * Wraps an SAP Business One DI API collection of web client dashboard cards behind the CylaLia
 * BaseLayer interface by forwarding each call to the held COM object. Item and Add wrap the
 * returned card through Wrapper.GetWrapper with this collection as parent, record it in
 * disposables, then call Execute with the method name. ToXMLFile and Remove also call Execute,
 * while Count, ToXMLString and GetXMLSchema only forward.
 */
using System;
using System.Collections.Generic;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    /// <summary>
    /// Marks this class as the wrapper for the SAP WebClientDashboardCards type.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientDashboardCards))]
    class WebClientDashboardCardsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientDashboardCards
    {
        /// <summary>
        /// Underlying COM collection that all members forward to; DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.WebClientDashboardCards webclientdashboardcards;
        /// <summary>
        /// Only stored and returned here; no other member reads it.
        /// </summary>
        private string token;
        public SAPbobsCOM.WebClientDashboardCards OriginalSapObject
        {
            get { return webclientdashboardcards; }
            private set { webclientdashboardcards = value; }
        }


        public WebClientDashboardCardsSap(SAPbobsCOM.WebClientDashboardCards __webclientdashboardcards)
        {
            webclientdashboardcards = __webclientdashboardcards;
        }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        public int Count
        {
            get { return webclientdashboardcards.Count; }
        }
        /// <summary>
        /// The descriptor's lambda captures vtIndex and calls Item on the collection again whenever
        /// it runs, rather than returning the card already fetched.
        /// </summary>
        public CylaLia.BaseLayer.DI.WebClientDashboardCard Item(object vtIndex) { var dumObj = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientDashboardCard>((webclientdashboardcards.Item(vtIndex)), this); disposables.Add(new DisposeDecriptor() { BaseObject = dumObj, GetOriginSAPValueMethod = () => { return webclientdashboardcards.Item(vtIndex); }, NameMethod = "Item" }); Execute(OriginalSapObject, "Item"); return (CylaLia.BaseLayer.DI.WebClientDashboardCard)dumObj; }
        /// <summary>
        /// Follows the same wrap, record and Execute steps as Item, for a newly added card.
        /// </summary>
        public CylaLia.BaseLayer.DI.WebClientDashboardCard Add() { var dumObj = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientDashboardCard>((webclientdashboardcards.Add()), this); disposables.Add(new DisposeDecriptor() { BaseObject = dumObj, GetOriginSAPValueMethod = () => { return webclientdashboardcards.Add(); }, NameMethod = "Add" }); Execute(OriginalSapObject, "Add"); return (CylaLia.BaseLayer.DI.WebClientDashboardCard)dumObj; }
        public void ToXMLFile(string bstrFileName)
        {
webclientdashboardcards.ToXMLFile(bstrFileName); Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
return webclientdashboardcards.ToXMLString();        }
        public string GetXMLSchema()
        {
return webclientdashboardcards.GetXMLSchema();        }
        public void Remove(object vtIndex)
        {
webclientdashboardcards.Remove(vtIndex); Execute(OriginalSapObject, "Remove");        }
        /// <summary>
        /// Releases the COM collection through the shared Memory helper, then clears the field so
        /// GetOriginalSapObject returns null.
        /// </summary>
        public override void DisposeImp()
        {
CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null;        }
        public override object GetOriginalSapObject()
        {
return webclientdashboardcards;        }
        /// <summary>
        /// The dynamic argument is converted to the SAP collection type at run time on assignment.
        /// </summary>
        public override void SetOriginalSapObject(dynamic newObject)
        {
           webclientdashboardcards = newObject;        }

        /// <summary>
        /// Always throws, so foreach fails; walk the cards with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
