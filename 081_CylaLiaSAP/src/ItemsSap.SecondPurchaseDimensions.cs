/*
 * Exposes purchase length, weight and width values, plus one sales height unit, as pass-through
 * properties of the partial ItemsSap class; each getter and setter reads or writes the same-named
 * member of the shared items field without conversion or checks.
 */
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Contracts;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
	partial class ItemsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Items
	{
		public double PurchaseUnitLength1 { get { return items.PurchaseUnitLength1; } set { items.PurchaseUnitLength1 = value; } }

		/// <summary>
		/// Unit properties hold int codes while measurements are doubles; setting a unit leaves its
		/// value untouched.
		/// </summary>
		public int PurchaseWeightUnit1 { get { return items.PurchaseWeightUnit1; } set { items.PurchaseWeightUnit1 = value; } }

		public double PurchaseUnitWeight1 { get { return items.PurchaseUnitWeight1; } set { items.PurchaseUnitWeight1 = value; } }

		public int PurchaseWidthUnit1 { get { return items.PurchaseWidthUnit1; } set { items.PurchaseWidthUnit1 = value; } }

		public double PurchaseUnitWidth1 { get { return items.PurchaseUnitWidth1; } set { items.PurchaseUnitWidth1 = value; } }

		public int SalesHeightUnit1 { get { return items.SalesHeightUnit1; } set { items.SalesHeightUnit1 = value; } }
	}
}
