/*
 * Exposes an item's planning settings by reading and writing the matching properties of the items
 * object held by this partial class. Enum properties pass through Wrapper.Wrapper.ConvertEnum in
 * both directions, so callers use this library's enum types while the underlying object gets the
 * SAPbobsCOM ones. Every other property is passed straight through.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class ItemsSap : BaseCOMBridge, Items
    {
        #region Items Members

        public BoPlanningSystem PlanningSystem
        {
            get
            {
                // Converts the stored SAPbobsCOM value to this library's BoPlanningSystem. The
                // setter converts the other way, so a read after a write round-trips through two
                // conversions.
                return Wrapper.Wrapper.ConvertEnum<BoPlanningSystem>( items.PlanningSystem );
            }
            set
            {
                items.PlanningSystem = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoPlanningSystem>( value );
            }
        }

        public BoProcurementMethod ProcurementMethod
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoProcurementMethod>( items.ProcurementMethod );
            }
            set
            {
                items.ProcurementMethod = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoProcurementMethod>( value );
            }
        }

        /// <summary>
        /// The string is passed through unchanged, with no parsing or validation here.
        /// </summary>
        public string OrderIntervals
        {
            get
            {
                return items.OrderIntervals;
            }
            set
            {
                items.OrderIntervals = value;
            }
        }

        public double OrderMultiple
        {
            get
            {
                return items.OrderMultiple;
            }
            set
            {
                items.OrderMultiple = value;
            }
        }

        /// <summary>
        /// This getter and setter do no range check. Any int, including zero or a negative value,
        /// goes straight to the underlying object.
        /// </summary>
        public int LeadTime
        {
            get
            {
                return items.LeadTime;
            }
            set
            {
                items.LeadTime = value;
            }
        }

        public double MinOrderQuantity
        {
            get
            {
                return items.MinOrderQuantity;
            }
            set
            {
                items.MinOrderQuantity = value;
            }
        }
        #endregion
    }    

}
