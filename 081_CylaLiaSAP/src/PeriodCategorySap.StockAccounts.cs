/*
 * Exposes six string account settings of the wrapped periodcategory object as read-write
 * properties. Each getter and setter passes straight through to the same-named member, with no
 * validation or conversion, so any value, null included, reaches that object unchanged.
 */
using System;


using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.SAP
{
    partial class PeriodCategorySap : BaseCOMBridge, PeriodCategory
    {
        /// <summary>
        /// Nothing is cached here, so each read goes to periodcategory and shows any change made to
        /// it elsewhere.
        /// </summary>
        public System.String EUExpenseAccount
        {
            get { return periodcategory.EUExpenseAccount; }
            set { periodcategory.EUExpenseAccount = value; }
        }

        public System.String StockAccount
        {
            get { return periodcategory.StockAccount; }
            set { periodcategory.StockAccount = value; }
        }

        public System.String InventoryOffsetIncrease
        {
            get { return periodcategory.InventoryOffsetIncrease; }
            set { periodcategory.InventoryOffsetIncrease = value; }
        }

        /// <summary>
        /// Kept separate from InventoryOffsetIncrease, so setting one leaves the other untouched.
        /// </summary>
        public System.String InventoryOffsetDecrease
        {
            get { return periodcategory.InventoryOffsetDecrease; }
            set { periodcategory.InventoryOffsetDecrease = value; }
        }

        public System.String VendorAssetsAccount
        {
            get { return periodcategory.VendorAssetsAccount; }
            set { periodcategory.VendorAssetsAccount = value; }
        }

        public System.String StockRevaluationAccount
        {
            get { return periodcategory.StockRevaluationAccount; }
            set { periodcategory.StockRevaluationAccount = value; }
        }
    }
}
