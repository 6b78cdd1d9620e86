/*
 * Exposes six string properties whose getters and setters read and write the same-named members of
 * the wrapped warehouselocations object directly, with no checks, trimming or conversion.
 */
namespace CylaLia.SAP
{
    partial class WarehouseLocationsSap : BaseCom.BaseCOMBridge, BaseLayer.DI.WarehouseLocations

	{
		/// <summary>
		/// Nothing is cached here, so each read returns warehouselocations' current value, and null
		/// or empty strings are assigned as given.
		/// </summary>
		public string County {
			get { return warehouselocations.County; }
			set { warehouselocations.County = value;}
		}
		public string Country {
			get { return warehouselocations.Country; }
			set { warehouselocations.Country = value;}
		}

		public string State {
			get { return warehouselocations.State; }
			set { warehouselocations.State = value;}
		}

		/// <summary>
		/// The number's format is not checked here; any string is passed straight through.
		/// </summary>
		public string PANNumber {
			get { return warehouselocations.PANNumber; }
			set { warehouselocations.PANNumber = value;}
		}

		public string CERegisterNumber {
			get { return warehouselocations.CERegisterNumber; }
			set { warehouselocations.CERegisterNumber = value;}
		}


		public string BuildingFloorRoom {
			get { return warehouselocations.BuildingFloorRoom; }
			set { warehouselocations.BuildingFloorRoom = value;}
		}
    }
}
