/*
 * Exposes six account-code string properties of an item's warehouse record by passing each read
 * and write straight through to the wrapped itemwarehouseinfo object, so the values live only
 * there and nothing is cached in this class. Only the setters carry the PostSharp Log aspect, so
 * assignments are traced while reads are not.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using NLog;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class ItemWarehouseInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ItemWarehouseInfo, IBaseSap
    {
        /// <summary>
        /// The setter stores the value unchanged, with no validation, so null or empty strings
        /// reach itemwarehouseinfo as given.
        /// </summary>
        public string SalesCreditAcc
        {
            [Log(AttributePriority = 1)]
            set
            {
                itemwarehouseinfo.SalesCreditAcc = value;
            }
            get { return itemwarehouseinfo.SalesCreditAcc; }
        }

        public string SalesCreditEUAcc
        {
            [Log(AttributePriority = 1)]
            set
            {
                itemwarehouseinfo.SalesCreditEUAcc = value;
            }
            get { return itemwarehouseinfo.SalesCreditEUAcc; }
        }

        public string ExemptedCredits
        {
            [Log(AttributePriority = 1)]
            set
            {
                itemwarehouseinfo.ExemptedCredits = value;
            }
            get { return itemwarehouseinfo.ExemptedCredits; }
        }

        public string SalesCreditForeignAcc
        {
            [Log(AttributePriority = 1)]
            set
            {
                itemwarehouseinfo.SalesCreditForeignAcc = value;
            }
            get { return itemwarehouseinfo.SalesCreditForeignAcc; }
        }

        public string ExpenseOffsettingAccount
        {
            [Log(AttributePriority = 1)]
            set
            {
                itemwarehouseinfo.ExpenseOffsettingAccount = value;
            }
            get { return itemwarehouseinfo.ExpenseOffsettingAccount; }
        }

        /// <summary>
        /// Reads return whatever itemwarehouseinfo currently holds, including values that other
        /// code on that object has set.
        /// </summary>
        public string WipAccount
        {
            [Log(AttributePriority = 1)]
            set
            {
                itemwarehouseinfo.WipAccount = value;
            }
            get { return itemwarehouseinfo.WipAccount; }
        }
    }
}
