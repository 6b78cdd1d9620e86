using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    partial class ItemWarehouseInfoSap : BaseCom.BaseCOMBridge, BaseLayer.DI.ItemWarehouseInfo, IDisposable, BaseLayer.IBaseSap
    {

    /// <summary>
    /// Get: if the item has been counted.
    /// </summary>
    public BaseLayer.DI.BoYesNoEnum WasCounted { get { return SAP.Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(itemwarehouseinfo.WasCounted); }  }    

        /// <summary>
        /// This property contains the number of items counted.
        /// Get: The physical warehouse quantity counted.
        /// </summary>
       public double Counted {get {return itemwarehouseinfo.Counted; }}

        /// <summary>
        /// Wraps the COM UserFields object once and returns the same wrapper on later reads, so
        /// callers share one instance rather than getting a new wrapper on each access.
        /// </summary>
        public BaseLayer.DI.UserFields UserFields {
            get {
                // Only the first read creates and registers the wrapper; without this check every
                // access would add another entry to the disposal list.
                if (userfields == null)
                {
                    userfields = SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(itemwarehouseinfo.UserFields,this);
                    // Registers the wrapper for disposal with this object; the lambda re-reads the
                    // live COM property so the descriptor can get the current SAP value when the
                    // wrapper is released.
                    disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => { return itemwarehouseinfo.UserFields; }, NameProperty = "UserFields" });
                }
                     
                     return userfields;


            } }

        /// <summary>
        /// The WipVarianceAccount
        /// Set/Get account for posting wip decrease related to production order.
        /// </summary>
        public string WipVarianceAccount
        {
            // Reads straight from the underlying SAP record on each call; no value is cached in
            // this wrapper.
            get
            {
                return itemwarehouseinfo.WipVarianceAccount;
            }

            // Writes go directly to the SAP record and take effect in the database only when that
            // record is saved.
            set
            {
                itemwarehouseinfo.WipVarianceAccount = value;
            }
        }

        /// <summary>
        /// The ExpenseClearingAct
        /// Set/Get account for posting an expense based on value of goods received from vendor, but for which the vendor did not yet send an invoice.
        /// </summary>
        public string ExpenseClearingAct
        {
            get
            {
                return itemwarehouseinfo.ExpenseClearingAct;
            }

            set
            {
                itemwarehouseinfo.ExpenseClearingAct = value;
            }
        }

        /// <summary>
        /// The PurchaseCreditAcc
        /// Set/Get account for purchase credit posting.
        /// </summary>
        public string PurchaseCreditAcc
        {
            get
            {
                return itemwarehouseinfo.PurchaseCreditAcc;
            }

            set
            {
                itemwarehouseinfo.PurchaseCreditAcc = value;
            }
        }

        /// <summary>
        /// The EUPurchaseCreditAcc
        /// Set/Get account for EU purchase credit posting.
        /// </summary>
        public string EUPurchaseCreditAcc
        {
            get
            {
                return itemwarehouseinfo.EUPurchaseCreditAcc;
            }

            set
            {
                itemwarehouseinfo.EUPurchaseCreditAcc = value;
            }
        }

        /// <summary>
        /// The ForeignPurchaseCreditAcc
        /// Set/Get account for foreign purchase credit posting.
        /// </summary>
        public string ForeignPurchaseCreditAcc
        {
            get
            {
                return itemwarehouseinfo.ForeignPurchaseCreditAcc;
            }

            set
            {
                itemwarehouseinfo.ForeignPurchaseCreditAcc = value;
            }
        }
    }
}
