/*
 * Exposes a stage's task number, description, expected costs and invoiced and open amounts as
 * properties that pass every read and write straight through to the wrapped pm_stagedata object.
 * Nothing is cached or checked here, so each get returns whatever that object holds at that
 * moment, and each set takes effect on it at once.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class PM_StageDataSap : BaseCOMBridge, BaseLayer.DI.PM_StageData
    {
        /// <summary>
        /// The task number is handed on unchanged; zero or negative values are not rejected here.
        /// </summary>
        public int Task {
            get
            {
                return pm_stagedata.Task;
            }
            set
            {
                pm_stagedata.Task = value;
            }
        }
        public string Description {
            get 
            { 
                return pm_stagedata.Description; 
            } 
            set 
            { 
                pm_stagedata.Description = value; 
            } 
        }
        public double ExpectedCosts {
            get 
            { 
                return pm_stagedata.ExpectedCosts; 
            } 
            set 
            { 
                pm_stagedata.ExpectedCosts = value; 
            } 
        }
        /// <summary>
        /// Each amount property writes only its own value, so setting the invoiced amount does not
        /// recalculate the open amount or the expected costs.
        /// </summary>
        public double InvoicedAmountSales {
            get 
            { 
                return pm_stagedata.InvoicedAmountSales; 
            } 
            set 
            {
                pm_stagedata.InvoicedAmountSales = value; 
            } 
        }
        public double OpenAmountSales {
            get 
            { 
                return pm_stagedata.OpenAmountSales; 
            } 
            set 
            {
                pm_stagedata.OpenAmountSales = value; 
            } 
        }
        public double InvoicedAmountPurchase {
            get 
            {
                return pm_stagedata.InvoicedAmountPurchase; 
            } 
            set 
            {
                pm_stagedata.InvoicedAmountPurchase = value; 
            }
        }
    }
}
