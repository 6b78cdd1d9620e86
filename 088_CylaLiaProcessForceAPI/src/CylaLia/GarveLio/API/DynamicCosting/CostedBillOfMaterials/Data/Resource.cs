/*
 * Returns overhead amounts unchanged from Costing through seven getters: fixed run, setup and
 * stock, and variable queue, run, setup and stock.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data {
	internal partial class Resource {
		public double GetStaticFixedRunCosts() {
			return Costing.RunFixedOverHead;
		}
		public double GetStaticFixedSetupCosts() {
			return Costing.SetupFixedOverHead;
		}
		public double GetStaticFixedStockCosts() {
			return Costing.StockFixedOverHead;
		}
		/// <summary>
		/// Queue overhead has only a variable getter, because no fixed queue getter is defined.
		/// </summary>
		public double GetStaticVariableQueueCosts() {
			return Costing.QueueVariableOverHead;
		}
		public double GetStaticVariableRunCosts() {
			return Costing.RunVariableOverHead;
		}
		public double GetStaticVariableSetupCosts() {
			return Costing.SetupVariableOverHead;
		}
		public double GetStaticVariableStockCosts() {
			return Costing.StockVariableOverHead;
		}
	}
}
