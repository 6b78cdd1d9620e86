/*
 * Adds control-statement VAT, tax ID, cash register, update time and down payment transaction
 * properties to DocumentsSap, each reading and writing the same-named member of the documents
 * object, so callers working against the BaseLayer.DI.Documents interface get these values without
 * touching SAPbobsCOM types. Values pass through unchanged except the yes/no flag, which is
 * converted between enum types.
 */
using SAPbobsCOM;
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class DocumentsSap : BaseCom.BaseCOMBridge, BaseLayer.DI.Documents
    {
        #region Properties
        public string DocumentTaxID
        {
            get
            {
                return documents.DocumentTaxID;
            }
            set
            {
                documents.DocumentTaxID = value;
            }
        }

        public DateTime DateOfReportingControlStatementVAT
        {
            get
            {
                return documents.DateOfReportingControlStatementVAT;
            }
            set
            {
                documents.DateOfReportingControlStatementVAT = value;
            }
        }

        public string ReportingSectionControlStatementVAT
        {
            get
            {
                return documents.ReportingSectionControlStatementVAT;
            }
            set
            {
                documents.ReportingSectionControlStatementVAT = value;
            }
        }

        /// <summary>
        /// The getter converts the SAPbobsCOM yes/no value to the BaseLayer enum and the setter
        /// converts back, so the interface never exposes SAPbobsCOM.BoYesNoEnum; both directions go
        /// through Wrapper.ConvertEnum.
        /// </summary>
        public BaseLayer.DI.BoYesNoEnum ExcludeFromTaxReportControlStatementVAT
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(documents.ExcludeFromTaxReportControlStatementVAT);
            }
            set
            {
                documents.ExcludeFromTaxReportControlStatementVAT = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public int POS_CashRegister
        {
            get
            {
                return documents.POS_CashRegister;
            }
            set
            {
                documents.POS_CashRegister = value;
            }
        }

        /// <summary>
        /// Read-only: there is no setter, so this value can only be read back from documents.
        /// </summary>
        public DateTime UpdateTime
        {
            get
            {
                return documents.UpdateTime;
            }  
        } 

        public string DownPaymentTrasactionID
        {
            get
            {
                return documents.DownPaymentTrasactionID;
            }
            set
            {
                documents.DownPaymentTrasactionID = value;
            }
        }
      

        #endregion
    }
}
