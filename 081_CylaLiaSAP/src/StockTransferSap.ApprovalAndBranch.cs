/*
 * Exposes a wrapped SAPbobsCOM stock transfer through the CylaLia.BaseLayer.DI.StockTransfer
 * interface, covering contact person, folio, due date, approval and branch data. Scalar properties
 * read and write the COM object held in stocktransfer directly. Enum properties convert between
 * SAP and base-layer enum types through Wrapper.ConvertEnum in both directions. Sub-object
 * properties build a wrapper on first read, cache it in a field shared by this partial class, and
 * register it in disposables.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    partial class StockTransferSap : BaseCOMBridge, CylaLia.BaseLayer.DI.StockTransfer, IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Custom Property Region Start

        public int ContactPerson
        {
            get
            {
                return stocktransfer.ContactPerson;
            }
            set
            {
                stocktransfer.ContactPerson = value;
            }
        }

        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The wrapper is created only while the cached field is null, so repeated reads
                // return the same wrapper object.
                if (userfields == null)
                {
                    userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(stocktransfer.UserFields, this);
                    // The descriptor is added only on first creation, giving one disposables entry
                    // per cached wrapper, with a delegate that re-reads stocktransfer.UserFields
                    // and the property name.
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => stocktransfer.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        public string FolioPrefixString
        {
            get
            {
                return stocktransfer.FolioPrefixString;
            }
            set
            {
                stocktransfer.FolioPrefixString = value;
            }
        }

        public int FolioNumber
        {
            get
            {
                return stocktransfer.FolioNumber;
            }
            set
            {
                stocktransfer.FolioNumber = value;
            }
        }

        public CylaLia.BaseLayer.DI.StockTransfer_TaxExtension TaxExtension
        {
            get
            {
                if (taxextension == null)
                {
                    // Uses the same lazy cache-and-register pattern as UserFields, keyed to the
                    // TaxExtension sub-object.
                    taxextension = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.StockTransfer_TaxExtension>(stocktransfer.TaxExtension, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = taxextension, GetOriginSAPValueMethod = () => stocktransfer.TaxExtension, NameProperty = "TaxExtension" });
                }
                return taxextension;
            }
        }

        public CylaLia.BaseLayer.DI.BoObjectTypes DocObjectCode
        {
            get
            {
                // Wrapper.ConvertEnum maps the SAP enum value onto the base-layer BoObjectTypes
                // type.
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoObjectTypes>(stocktransfer.DocObjectCode);
            }
            set
            {
                // The setter converts the other way before assigning, so callers never handle SAP
                // enum types.
                stocktransfer.DocObjectCode = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoObjectTypes>(value);
            }
        }

        public DateTime DueDate
        {
            get
            {
                return stocktransfer.DueDate;
            }
            set
            {
                stocktransfer.DueDate = value;
            }
        }

        public CylaLia.BaseLayer.DI.StockTransfer_ApprovalRequests StockTransfer_ApprovalRequests
        {
            get
            {
                if (stocktransfer_approvalrequests == null)
                {
                    // Approval requests are wrapped and registered once, like UserFields.
                    stocktransfer_approvalrequests = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.StockTransfer_ApprovalRequests>(stocktransfer.StockTransfer_ApprovalRequests, this);
                    disposables.Add(new DisposeDecriptor() { BaseObject = stocktransfer_approvalrequests, GetOriginSAPValueMethod = () => stocktransfer.StockTransfer_ApprovalRequests, NameProperty = "StockTransfer_ApprovalRequests" });
                }
                return stocktransfer_approvalrequests;
            }
        }

        /// <summary>
        /// Read-only, because the code exposes no setter for the authorization status.
        /// </summary>
        public CylaLia.BaseLayer.DI.StockTransferAuthorizationStatusEnum AuthorizationStatus
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.StockTransferAuthorizationStatusEnum>(stocktransfer.AuthorizationStatus);
            }
        }

        /// <summary>
        /// BPLID, BPLName and VATRegNum pass through from the COM object and offer no setters.
        /// </summary>
        public int BPLID
        {
            get
            {
                return stocktransfer.BPLID;
            }
        }

        public string BPLName
        {
            get
            {
                return stocktransfer.BPLName;
            }
        }

        public string VATRegNum
        {
            get
            {
                return stocktransfer.VATRegNum;
            }
        }
        #endregion Custom Property Region End

    }

}
