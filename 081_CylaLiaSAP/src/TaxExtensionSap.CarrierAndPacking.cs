/*
 * Exposes carrier, packing, brand, shipping-unit and NF reference values by passing every get and
 * set straight to the wrapped taxextension object, without validation, conversion or caching.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class TaxExtensionSap : BaseCOMBridge, TaxExtension
    {
        public string NFRef { get => taxextension.NFRef; set => taxextension.NFRef = value; }

        public string Carrier { get => taxextension.Carrier; set => taxextension.Carrier = value; }

        /// <summary>
        /// Zero or negative quantities pass through unchecked at this layer.
        /// </summary>
        public int PackQuantity { get => taxextension.PackQuantity; set => taxextension.PackQuantity = value; }

        public string PackDescription { get => taxextension.PackDescription; set => taxextension.PackDescription = value; }

        public string Brand { get => taxextension.Brand; set => taxextension.Brand = value; }

        public int ShipUnitNo { get => taxextension.ShipUnitNo; set => taxextension.ShipUnitNo = value; }
    }
}
