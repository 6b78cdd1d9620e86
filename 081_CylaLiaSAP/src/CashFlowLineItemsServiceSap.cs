/*
 * Adapts an SAPbobsCOM CashFlowLineItemsService COM object to the
 * CylaLia.BaseLayer.DI.CashFlowLineItemsService interface by forwarding each call to the wrapped
 * service. COM objects it returns are passed to Wrapper.GetWrapper with this instance as owner.
 * The two getters also add a descriptor to the inherited disposables list, whose lambda can fetch
 * the same value from the service again, and then call Execute with the method name. DisposeImp
 * releases the COM service and clears the field that every forwarding member reads.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CashFlowLineItemsService))]
    internal class CashFlowLineItemsServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CashFlowLineItemsService
    {
        [Log(AttributePriority = 2)]
        public SAPbobsCOM.CashFlowLineItemsService OriginalSapObject
        {
            get { return cashflowlineitemsservice; }
            private set { cashflowlineitemsservice = value; }
        }

        SAPbobsCOM.CashFlowLineItemsService cashflowlineitemsservice;
        /// <summary>
        /// Only stored and returned by Token; nothing else in this class reads it.
        /// </summary>
        private string token;

        [Log(AttributePriority = 2)]
        public CashFlowLineItemsServiceSap(SAPbobsCOM.CashFlowLineItemsService __cashflowlineitemsservice) { cashflowlineitemsservice = __cashflowlineitemsservice; }

        [Log(AttributePriority = 2)]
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

        [Log(AttributePriority = 2)]
        public object GetDataInterface(CylaLia.BaseLayer.DI.CashFlowLineItemsServiceDataInterfaces enumMSDI)
        {
            // The caller's enum is converted to the SAP enum first, and the dynamic cast lets the
            // GetWrapper overload be picked from the runtime type of the returned interface.
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper((dynamic)cashflowlineitemsservice.GetDataInterface(CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CashFlowLineItemsServiceDataInterfaces>(enumMSDI)), this);
        }

        [Log(AttributePriority = 2)]
        public object GetDataInterfaceFromXMLFile(String bstrFileName)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper((dynamic)cashflowlineitemsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        [Log(AttributePriority = 2)]
        public object GetDataInterfaceFromXMLString(String bstrXMLString)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper((dynamic)cashflowlineitemsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        [Log(AttributePriority = 2)]
        public CylaLia.BaseLayer.DI.CashFlowLineItem GetCashFlowLineItem(CylaLia.BaseLayer.DI.CashFlowLineItemParams pICashFlowLineItemParams)
        {
            // A null argument, or one that is not a CashFlowLineItemParamsSap, makes the as cast
            // yield null, so reading OriginalSapObject throws NullReferenceException.
            SAPbobsCOM.CashFlowLineItemParams _picashflowlineitemparams = ((pICashFlowLineItemParams as CashFlowLineItemParamsSap).OriginalSapObject);
            dynamic slot = Wrapper.Wrapper.GetWrapper(cashflowlineitemsservice.GetCashFlowLineItem(_picashflowlineitemparams), this);
            // The lambda captures the unwrapped params, so the descriptor can call the service
            // again with the same input.
            disposables.Add(new DisposeDecriptor { BaseObject = slot, GetOriginSAPValueMethod = () => { return cashflowlineitemsservice.GetCashFlowLineItem(_picashflowlineitemparams); }, NameMethod = "GetCashFlowLineItem" });
            Execute(OriginalSapObject, "GetCashFlowLineItem");
            return slot;
        }

        [Log(AttributePriority = 2)]
        public CylaLia.BaseLayer.DI.CashFlowLineItemsParams GetCashFlowLineItemList()
        {
            dynamic slot = Wrapper.Wrapper.GetWrapper(cashflowlineitemsservice.GetCashFlowLineItemList(), this);
            disposables.Add(new DisposeDecriptor { BaseObject = slot, GetOriginSAPValueMethod = () => { return cashflowlineitemsservice.GetCashFlowLineItemList(); }, NameMethod = "GetCashFlowLineItemList" });
            Execute(OriginalSapObject, "GetCashFlowLineItemList");
            return slot;
        }

        [Log(AttributePriority = 2)]
        public override void DisposeImp()
        {
            // Releases the COM object before clearing the reference; any later forwarding call
            // then runs against a null field.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        [Log(AttributePriority = 2)]
        public override object GetOriginalSapObject()
        {
            return cashflowlineitemsservice;
        }

        [Log(AttributePriority = 2)]
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime, so an object of another type
            // fails here rather than at compile time.
            cashflowlineitemsservice = (dynamic)newObject;
        }
    }
}
