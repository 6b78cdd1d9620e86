/*
 * Wraps the SAP COM inventory opening balances service behind the project's own
 * InventoryOpeningBalancesService interface. Each call takes the SAP objects out of its wrapper
 * arguments and calls the COM service. It wraps the returned object with this bridge as parent and
 * passes the method name to the inherited Execute. Calls that return an object also add a
 * DisposeDecriptor to the inherited disposables list, holding the wrapper and a lambda that
 * repeats the same SAP call.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.InventoryOpeningBalancesService))]
    internal class InventoryOpeningBalancesServiceSap : BaseCOMBridge, InventoryOpeningBalancesService, IBaseSap
    {
        SAPbobsCOM.InventoryOpeningBalancesService inventoryopeningbalancesservice;
        public SAPbobsCOM.InventoryOpeningBalancesService OriginalSapObject
        {
            get { return inventoryopeningbalancesservice; }
            private set
            {
                inventoryopeningbalancesservice = value;
            }
        }
        public InventoryOpeningBalancesServiceSap(SAPbobsCOM.InventoryOpeningBalancesService __inventoryopeningbalancesservice)
        {
            OriginalSapObject = __inventoryopeningbalancesservice;
        }
        string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// The project enum is converted to its SAP counterpart by ConvertEnum; the cast is needed
        /// because that helper returns a value the compiler treats as object.
        /// </summary>
        public object GetDataInterface(InventoryOpeningBalancesServiceDataInterfaces enumMSDI)
        {
            SAPbobsCOM.InventoryOpeningBalancesServiceDataInterfaces enumMSDI1;
            enumMSDI1 = (SAPbobsCOM.InventoryOpeningBalancesServiceDataInterfaces)Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.InventoryOpeningBalancesServiceDataInterfaces>(enumMSDI);
            return Wrapper.Wrapper.GetWrapper(inventoryopeningbalancesservice.GetDataInterface(enumMSDI1), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        { return Wrapper.Wrapper.GetWrapper(inventoryopeningbalancesservice.GetDataInterfaceFromXMLFile(bstrFileName), this); }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        { return Wrapper.Wrapper.GetWrapper(inventoryopeningbalancesservice.GetDataInterfaceFromXMLString(bstrXMLString), this); }

        public InventoryOpeningBalance Get(InventoryOpeningBalanceParams pIInventoryOpeningBalanceParams)
        {
            // The argument must be an InventoryOpeningBalanceParamsSap; any other implementation
            // or null makes the as-cast yield null, and reading OriginalSapObject then throws
            // NullReferenceException before the service is called.
            SAPbobsCOM.InventoryOpeningBalanceParams _piinventoryopeningbalanceparams = (pIInventoryOpeningBalanceParams as InventoryOpeningBalanceParamsSap).OriginalSapObject;

            var retVal = inventoryopeningbalancesservice.Get(_piinventoryopeningbalanceparams).GetWrapper<SAPbobsCOM.InventoryOpeningBalance>(this);
            // The lambda captures the unwrapped parameter object, so re-running it repeats Get
            // with the same SAP parameters rather than returning the stored wrapper.
            disposables.Add(new DisposeDecriptor { BaseObject = retVal, GetOriginSAPValueMethod = () => { return inventoryopeningbalancesservice.Get(_piinventoryopeningbalanceparams); }, NameMethod = "Get"});
            Execute(OriginalSapObject, "Get");
            return retVal;
        }

        public InventoryOpeningBalanceParams Add(InventoryOpeningBalance pIInventoryOpeningBalance)
        {
            SAPbobsCOM.InventoryOpeningBalance _piinventoryopeningbalance = (pIInventoryOpeningBalance as InventoryOpeningBalanceSap).OriginalSapObject;

            // Add runs once here; its descriptor lambda would run Add on the same SAP object again
            // if invoked.
            var retVal = inventoryopeningbalancesservice.Add(_piinventoryopeningbalance).GetWrapper<SAPbobsCOM.InventoryOpeningBalanceParams>(this);
            disposables.Add(new DisposeDecriptor { BaseObject = retVal, GetOriginSAPValueMethod = () => { return inventoryopeningbalancesservice.Add(_piinventoryopeningbalance); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return retVal;
        }

        /// <summary>
        /// Update returns nothing, so unlike Get, Add and GetList it records no DisposeDecriptor
        /// and only calls Execute.
        /// </summary>
        public void Update(InventoryOpeningBalance pIInventoryOpeningBalance)
        {
            SAPbobsCOM.InventoryOpeningBalance _piinventoryopeningbalance = (pIInventoryOpeningBalance as InventoryOpeningBalanceSap).OriginalSapObject;
            inventoryopeningbalancesservice.Update(_piinventoryopeningbalance);
            Execute(OriginalSapObject, "Update");
        }

        public InventoryOpeningBalanceParamsCollection GetList()
        {
            var retVal = inventoryopeningbalancesservice.GetList().GetWrapper<SAPbobsCOM.InventoryOpeningBalanceParamsCollection>(this);
            disposables.Add(new DisposeDecriptor { BaseObject = retVal, GetOriginSAPValueMethod = () => { return inventoryopeningbalancesservice.GetList();}, NameMethod = "GetList" });

            Execute(OriginalSapObject, "GetList");
            return retVal;
        }

        /// <summary>
        /// The COM service is released, then the field is cleared, so later calls on this bridge
        /// reach a null service and fail.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return inventoryopeningbalancesservice;
        }

        /// <summary>
        /// The base class can swap the wrapped service; the direct cast throws InvalidCastException
        /// if newObject is not an SAP InventoryOpeningBalancesService.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            inventoryopeningbalancesservice = (SAPbobsCOM.InventoryOpeningBalancesService)newObject;
        }
    }
}
