/*
 * Exposes a landed-cost item line's block, import log, warehouse, release, cost, customs and
 * base-value fields by forwarding each property to the wrapped landedcost_itemline object, with no
 * caching or conversion. Each getter reads that object at call time and each setter writes through
 * immediately. Only BlockNumber, ImportLog, Warehouse and the two allocated unit cost totals can
 * be set here; the rest are read-only.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	internal partial class LandedCost_ItemLineSap : BaseCOMBridge, LandedCost_ItemLine
	{
		public string BlockNumber
		{
		    get
		    {
		        return landedcost_itemline.BlockNumber;
		    }
		    set
		    {
		        landedcost_itemline.BlockNumber = value;
		    }
		}

		public string ImportLog
		{
		    get
		    {
		        return landedcost_itemline.ImportLog;
		    }
		    set
		    {
		        landedcost_itemline.ImportLog = value;
		    }
		}

		/// <summary>
		/// Only Warehouse below has a setter; this class offers no way to change OriginalWarehouse.
		/// </summary>
		public string OriginalWarehouse
		{
		    get
		    {
		        return landedcost_itemline.OriginalWarehouse;
		    }
		}

		public string Warehouse
		{
		    get
		    {
		        return landedcost_itemline.Warehouse;
		    }
		    set
		    {
		        landedcost_itemline.Warehouse = value;
		    }
		}

		public int ReleaseNumber
		{
		    get
		    {
		        return landedcost_itemline.ReleaseNumber;
		    }
		}

		/// <summary>
		/// Cost, customs and base-document totals from here on have getters only, until the
		/// allocated unit cost totals.
		/// </summary>
		public double VariantCosts
		{
		    get
		    {
		        return landedcost_itemline.VariantCosts;
		    }
		}

		public double FixCosts
		{
		    get
		    {
		        return landedcost_itemline.FixCosts;
		    }
		}

		public double VariantCostsFC
		{
		    get
		    {
		        return landedcost_itemline.VariantCostsFC;
		    }
		}

		public double FixCostsFC
		{
		    get
		    {
		        return landedcost_itemline.FixCostsFC;
		    }
		}

		public double Customs
		{
		    get
		    {
		        return landedcost_itemline.Customs;
		    }
		}

		public double CustomsFC
		{
		    get
		    {
		        return landedcost_itemline.CustomsFC;
		    }
		}

		public double BaseDocumentValueLineTotal
		{
		    get
		    {
		        return landedcost_itemline.BaseDocumentValueLineTotal;
		    }
		}

		public double BaseDocumentValueLineTotalFC
		{
		    get
		    {
		        return landedcost_itemline.BaseDocumentValueLineTotalFC;
		    }
		}

		/// <summary>
		/// The allocated unit cost totals are the only writable numbers here; each FC variant has
		/// its own setter, and this code does not update one when the other is written.
		/// </summary>
		public double AllocatedUnitCostsLineTotal
		{
		    get
		    {
		        return landedcost_itemline.AllocatedUnitCostsLineTotal;
		    }
		    set
		    {
		        landedcost_itemline.AllocatedUnitCostsLineTotal = value;
		    }
		}

		public double AllocatedUnitCostsLineTotalFC
		{
		    get
		    {
		        return landedcost_itemline.AllocatedUnitCostsLineTotalFC;
		    }
		    set
		    {
		        landedcost_itemline.AllocatedUnitCostsLineTotalFC = value;
		    }
		}
	}
}
