/*
 * Forwards each item pricing and unit property directly to the shared items object, so reads and
 * writes act on its current state with no validation here.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using Newtonsoft.Json;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
	partial class ItemsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Items
	{
		#region Properties
		public double PurchaseFactor4 { get => items.PurchaseFactor4; set => items.PurchaseFactor4 = value; }

		/// <summary>
		/// Getter only, so this price can be read but not assigned through this class.
		/// </summary>
		public double MovingAveragePrice => items.MovingAveragePrice;

		/// <summary>
		/// Unit codes pass through as raw ints with no range check here.
		/// </summary>
		public int SalesLengthUnit { get => items.SalesLengthUnit; set => items.SalesLengthUnit = value; }

		public int SalesWidthUnit { get => items.SalesWidthUnit; set => items.SalesWidthUnit = value; }

		public int SalesHeightUnit { get => items.SalesHeightUnit; set => items.SalesHeightUnit = value; }

		public int SalesWeightUnit { get => items.SalesWeightUnit; set => items.SalesWeightUnit = value; }

		public int PurchaseWidthUnit { get => items.PurchaseWidthUnit; set => items.PurchaseWidthUnit = value; }
		#endregion
	}
}
