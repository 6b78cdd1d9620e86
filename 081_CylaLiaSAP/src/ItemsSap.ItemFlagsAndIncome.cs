/*
 * Exposes an item's purchase, sales and inventory flags and its income accounts by reading and
 * writing the same-named members of the underlying items object, converting each Yes/No flag
 * between this layer's enum and the SAPbobsCOM enum in both directions.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class ItemsSap : BaseCOMBridge, Items
    {
        /// <summary>
        /// Nothing is cached here, so each get returns the current value held by items.
        /// </summary>
        public BoYesNoEnum PurchaseItem
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(items.PurchaseItem); }
            set
            {
                items.PurchaseItem = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum SalesItem
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(items.SalesItem); }
            set
            {
                items.SalesItem = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum InventoryItem
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(items.InventoryItem); }
            set
            {
                items.InventoryItem = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Account codes pass through unchanged, with no conversion or null check here.
        /// </summary>
        public string IncomeAccount
        {
            get { return items.IncomeAccount; }
            set { items.IncomeAccount = value; }
        }

        public string ExemptIncomeAccount
        {
            get { return items.ExemptIncomeAccount; }
            set { items.ExemptIncomeAccount = value; }
        }
    }
}
