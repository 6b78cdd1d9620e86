/*
 * Exposes six item properties on ItemsSap, each reading or writing the same-named member of the
 * items field with no conversion, check or local copy. The other parts of this partial class reach
 * the same items field, so a value set here is what they see there.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    partial class ItemsSap : BaseCOMBridge, Items
    {
        /// <summary>
        /// Neither accessor keeps a value of its own: both go to items on every call, so a read
        /// made right after a set returns whatever items then holds.
        /// </summary>
        public string ExpanseAccount
        {
            get
            {
                return items.ExpanseAccount;
            }

            set
            {
                items.ExpanseAccount = value;
            }
        }

        public string Mainsupplier
        {
            get
            {
                return items.Mainsupplier;
            }

            set
            {
                items.Mainsupplier = value;
            }
        }

        public string SupplierCatalogNo
        {
            get
            {
                return items.SupplierCatalogNo;
            }

            set
            {
                items.SupplierCatalogNo = value;
            }
        }

        public string PurchaseUnit
        {
            get
            {
                return items.PurchaseUnit;
            }

            set
            {
                items.PurchaseUnit = value;
            }
        }

        /// <summary>
        /// The double passes through unchanged, so zero, negative or fractional per-unit counts
        /// reach items as given, with no rounding here.
        /// </summary>
        public double PurchaseItemsPerUnit
        {
            get
            {
                return items.PurchaseItemsPerUnit;
            }

            set
            {
                items.PurchaseItemsPerUnit = value;
            }
        }

        public double DesiredInventory
        {
            get
            {
                return items.DesiredInventory;
            }

            set
            {
                items.DesiredInventory = value;
            }
        }
    }
}
