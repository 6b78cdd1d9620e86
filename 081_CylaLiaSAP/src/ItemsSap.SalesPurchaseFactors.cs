/*
 * Exposes an item's sales factors two to four and purchase factors one to three as doubles. Every
 * get and set passes straight through to the same-named member of the items field. No value is
 * converted, range-checked or cached here.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.Wrapper;
    using CylaLia.SAP.BaseCom;    

    partial class ItemsSap : BaseCOMBridge, Items
    {
        /// <summary>
        /// This property keeps no state of its own, so reading it right after a write returns
        /// whatever items now reports for SalesFactor2.
        /// </summary>
        public double SalesFactor2
        {
            get
            {
                return items.SalesFactor2;
            }
            set
            {
                items.SalesFactor2 = value;
            }
        }

        public double SalesFactor3
        {
            get
            {
                return items.SalesFactor3;
            }
            set
            {
                items.SalesFactor3 = value;
            }
        }

        public double SalesFactor4
        {
            get
            {
                return items.SalesFactor4;
            }
            set
            {
                items.SalesFactor4 = value;
            }
        }

        /// <summary>
        /// The purchase factors use the same pass-through pattern, so any rule on accepted values
        /// is left to the items member.
        /// </summary>
        public double PurchaseFactor1
        {
            get
            {
                return items.PurchaseFactor1;
            }

            set
            {
                items.PurchaseFactor1 = value;
            }
        }

        public double PurchaseFactor2
        {
            get
            {
                return items.PurchaseFactor2;
            }

            set
            {
                items.PurchaseFactor2 = value;
            }
        }

        /// <summary>
        /// Order of calls does not matter here; each accessor touches only PurchaseFactor3 on
        /// items.
        /// </summary>
        public double PurchaseFactor3
        {
            get
            {
                return items.PurchaseFactor3;
            }
            set
            {
                items.PurchaseFactor3 = value;
            }
        }
    }
}
