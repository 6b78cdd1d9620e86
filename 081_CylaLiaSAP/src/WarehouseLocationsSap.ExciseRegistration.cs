/*
 * Exposes a warehouse location's excise and tax registration details through properties whose
 * accessors read and write straight through to the wrapped warehouselocations object. No value is
 * cached, converted or checked here, so every change lands immediately on that object.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class WarehouseLocationsSap : BaseCom.BaseCOMBridge, WarehouseLocations
    {
        public string NatureOfBusiness { get { return warehouselocations.NatureOfBusiness; } set { warehouselocations.NatureOfBusiness = value; } }
        public string TINNumber { get { return warehouselocations.TINNumber; } set { warehouselocations.TINNumber = value; } }
        /// <summary>
        /// Has no setter, so the registration type can be read but not changed through this class.
        /// </summary>
        public string RegistrationType { get { return warehouselocations.RegistrationType; } }
        public string EccNumber { get { return warehouselocations.EccNumber; } set { warehouselocations.EccNumber = value; } }
        public string CERange { get { return warehouselocations.CERange; } set { warehouselocations.CERange = value; } }
        public string CEDivision { get { return warehouselocations.CEDivision; } set { warehouselocations.CEDivision = value; } }
        public string CECommissionerate { get { return warehouselocations.CECommissionerate; } set { warehouselocations.CECommissionerate = value; } }
    }
}
