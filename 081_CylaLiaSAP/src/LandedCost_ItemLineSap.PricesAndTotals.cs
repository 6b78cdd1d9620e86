/*
 * Exposes a landed cost item line's quantity, price, customs, expenditure and total values by
 * forwarding each property to the wrapped landedcost_itemline object; nothing is stored here, so
 * every get reads that object's current value and every set writes straight to it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;



namespace CylaLia.SAP {
        internal partial class LandedCost_ItemLineSap : BaseCom.BaseCOMBridge, LandedCost_ItemLine {

        public double Quantity { get { return landedcost_itemline.Quantity; } set { landedcost_itemline.Quantity = value; } }
				
        public double BaseDocumentPrice { get { return landedcost_itemline.BaseDocumentPrice; } set { landedcost_itemline.BaseDocumentPrice = value; } }
				
        /// <summary>
        /// Getter only: Rate, like the warehouse prices and line totals below, can be read but not
        /// assigned through this class.
        /// </summary>
        public double Rate { get { return landedcost_itemline.Rate; }  }
				
        /// <summary>
        /// ProjectedCustoms and ProjectedCustomsFC are separate settable values; setting one here
        /// does not touch the other.
        /// </summary>
        public double ProjectedCustoms { get { return landedcost_itemline.ProjectedCustoms; } set { landedcost_itemline.ProjectedCustoms = value; } }
				
        public double ProjectedCustomsFC { get { return landedcost_itemline.ProjectedCustomsFC; } set { landedcost_itemline.ProjectedCustomsFC = value; } }
				
        public double Expenditure { get { return landedcost_itemline.Expenditure; } set { landedcost_itemline.Expenditure = value; } }
				
        public double ExpenditureFC { get { return landedcost_itemline.ExpenditureFC; } set { landedcost_itemline.ExpenditureFC = value; } }
				
        public double WarehousePrice { get { return landedcost_itemline.WarehousePrice; }  }
				
        public double WarehousePriceFC { get { return landedcost_itemline.WarehousePriceFC; }  }
				
        public double LineTotal { get { return landedcost_itemline.LineTotal; }  }
				
        public double LineTotalFC { get { return landedcost_itemline.LineTotalFC; }  }
				
        }
}
