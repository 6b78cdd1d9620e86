/*
 * Presents an SAP stock transfer tax extension COM object through the CylaLia BaseLayer interface,
 * forwarding each property to the wrapped object. Yes/no values are converted between the
 * BaseLayer enum and the SAPbobsCOM enum in both directions. The user fields wrapper is built on
 * first access, then cached and registered with the base bridge's disposables. Disposal releases
 * the COM object and clears the reference.
 */
using System;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.StockTransfer_TaxExtension))]
    internal class StockTransfer_TaxExtensionSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.StockTransfer_TaxExtension
    {
        #region Variables
        /// <summary>
        /// Reads and writes the same field as the constructor, so the getter returns null after
        /// DisposeImp.
        /// </summary>
        public SAPbobsCOM.StockTransfer_TaxExtension OriginalSapObject
        {
            get
            {
                return stocktransfer_taxextension;
            }
            private set
            {
                stocktransfer_taxextension = value;
            }
        }
        SAPbobsCOM.StockTransfer_TaxExtension stocktransfer_taxextension;
        /// <summary>
        /// Only stored and returned here; nothing in this class reads it.
        /// </summary>
        string token;
        /// <summary>
        /// Null until UserFields is first read, then reused on later reads.
        /// </summary>
        CylaLia.BaseLayer.DI.UserFields userfields;
        #endregion
        #region Constructor

        /// <summary>
        /// Stored without a null check, so every forwarding property depends on this argument being
        /// a live object.
        /// </summary>
        public StockTransfer_TaxExtensionSap(SAPbobsCOM.StockTransfer_TaxExtension __stocktransfer_taxextension)
        {
            this.stocktransfer_taxextension = __stocktransfer_taxextension;
        }
        #endregion
        #region Methods
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }
        public CylaLia.BaseLayer.DI.BoYesNoEnum SupportVAT
        {
            get
            {
                // Converts the SAP enum value into the BaseLayer enum; the setter converts the
                // other way.
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(stocktransfer_taxextension.SupportVAT);
            }
            set
            {
                stocktransfer_taxextension.SupportVAT = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        public string FormNumber
        {
            get
            {
                return stocktransfer_taxextension.FormNumber;
            }
            set
            {
                stocktransfer_taxextension.FormNumber = value;
            }
        }
        public string TransactionCategory
        {
            get
            {
                return stocktransfer_taxextension.TransactionCategory;
            }
            set
            {
                stocktransfer_taxextension.TransactionCategory = value;
            }
        }
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
				// Built once, so repeated reads share one wrapper and add a single disposal entry.
				if (userfields == null)
				{
					userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(stocktransfer_taxextension.UserFields, this);
					// The entry holds the wrapper, a delegate that rereads the SAP user fields and
					// the property name.
					disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
					{
						BaseObject = userfields,
						GetOriginSAPValueMethod = () => stocktransfer_taxextension.UserFields,
						NameProperty = nameof(UserFields)
					});
				}
				return userfields;
            }
        }

        public override void DisposeImp()
        {
            // After this, forwarding properties throw NullReferenceException because the field is
            // null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return stocktransfer_taxextension;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // A non-null object of another type throws InvalidCastException here.
            stocktransfer_taxextension = (SAPbobsCOM.StockTransfer_TaxExtension)newObject;
        }
        #endregion
    }
}
