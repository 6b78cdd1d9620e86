/*
 * Exposes a SAP Business One warehouse location COM object through the DI WarehouseLocations
 * interface, passing scalar properties straight to the wrapped object. Child objects are wrapped
 * on first access, cached and recorded in the inherited disposables collection.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;


namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WarehouseLocations))]
    internal partial class WarehouseLocationsSap : BaseCOMBridge, BaseLayer.DI.WarehouseLocations
    {
        private SAPbobsCOM.WarehouseLocations warehouselocations;
        public SAPbobsCOM.WarehouseLocations OriginalSapObject { get => warehouselocations; private set => warehouselocations = value; }
        /// <summary>
        /// Every forwarding member reads or writes this instance, so it must be set before any
        /// property is used.
        /// </summary>
        public WarehouseLocationsSap(SAPbobsCOM.WarehouseLocations __warehouselocations) => warehouselocations = __warehouselocations;
        private string tokenValue;
        /// <summary>
        /// Token lives only on the wrapper and is never passed to the COM object.
        /// </summary>
        public string Token { get => tokenValue; set => tokenValue = value; }
        private DataBrowser browser;
        /// <summary>
        /// Built once on first read. The descriptor's delegate rereads the COM property each time
        /// it is called.
        /// </summary>
        public DataBrowser Browser { get { if (browser == null) { browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(warehouselocations.Browser, this); disposables.Add(new DisposeDecriptor { BaseObject = browser, GetOriginSAPValueMethod = () => warehouselocations.Browser, NameProperty = "Browser" }); } return browser; } }
        private UserFields userfields;
        public UserFields UserFields { get { if (userfields == null) { userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(warehouselocations.UserFields, this); disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => warehouselocations.UserFields, NameProperty = "UserFields" }); } return userfields; } }
        /// <summary>
        /// Getter only, so Code cannot be assigned through this wrapper.
        /// </summary>
        public int Code { get => warehouselocations.Code; }
        public string Name { get => warehouselocations.Name; set => warehouselocations.Name = value; }
        public string LSTVATNumber { get => warehouselocations.LSTVATNumber; set => warehouselocations.LSTVATNumber = value; }
    }
}
