/*
 * Exposes a warehouse location's tax-number fields through the WarehouseLocations interface by
 * forwarding every get and set straight to the wrapped warehouselocations object.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class WarehouseLocationsSap : BaseCOMBridge, IBaseSap, CylaLia.BaseLayer.DI.WarehouseLocations
    {
		/// <summary>
		/// Nothing is cached or validated here, so a value that is set is read back from the
		/// wrapped object itself, and null or empty strings are handed on without checks.
		/// </summary>
		public string CSTNumber
		{
			get { return warehouselocations.CSTNumber; }
			set { warehouselocations.CSTNumber = value; }
		}

		public string ExemptionNumber
		{
			get { return warehouselocations.ExemptionNumber; }
			set { warehouselocations.ExemptionNumber = value; }
		}

		public string TANNumber
		{
			get { return warehouselocations.TANNumber; }
			set { warehouselocations.TANNumber = value; }
		}

		public string ServiceTaxNumber
		{
			get { return warehouselocations.ServiceTaxNumber; }
			set { warehouselocations.ServiceTaxNumber = value; }
		}

		public string AssesseeType
		{
			get { return warehouselocations.AssesseeType; }
			set { warehouselocations.AssesseeType = value; }
		}

		public string CompanyType
		{
			get { return warehouselocations.CompanyType; }
			set { warehouselocations.CompanyType = value; }
		}
	}
}
