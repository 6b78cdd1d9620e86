/*
 * Exposes company settings through the base-layer CompanyInfo interface by forwarding each
 * property to the companyinfo object. Numeric and string values pass straight through. Yes/no and
 * tax-system values are converted with Wrapper.Wrapper.ConvertEnum between the SAPbobsCOM enums
 * and the matching CylaLia.BaseLayer.DI enums, in whichever direction the accessor needs. Version,
 * CompanyName, GroupLinesInVATCalculation and TaxCalculationSystem have getters only.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using CylaLia.BaseLayer;
namespace CylaLia.SAP
{
    partial class CompanyInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CompanyInfo
    {
        /// <summary>
        /// No local copy is kept in this class: each get and set goes directly to companyinfo.
        /// </summary>
        public double MinimumAmountForAnnualList
        {
            get { return companyinfo.MinimumAmountForAnnualList; }
            set { companyinfo.MinimumAmountForAnnualList = value; }
        }
        public CylaLia.BaseLayer.DI.BoYesNoEnum BlockStockNegativeQuantity
        {
            // Both imported namespaces define BoYesNoEnum, so the type argument is written in full
            // to select the base-layer type.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(companyinfo.BlockStockNegativeQuantity); }
            // The setter converts into SAPbobsCOM.BoYesNoEnum because that is the type the
            // companyinfo property takes.
            set { companyinfo.BlockStockNegativeQuantity = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum AutoCreateCustomerEqCard
        {
            get{ return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum> (companyinfo.AutoCreateCustomerEqCard);}
            set { companyinfo.AutoCreateCustomerEqCard = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
       }

        public int MaxNumberOfDocumentsInPmt
        {
            get { return companyinfo.MaxNumberOfDocumentsInPmt; }
            set { companyinfo.MaxNumberOfDocumentsInPmt = value; }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum EnableStockRelNoCostPrice
        {
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(companyinfo.EnableStockRelNoCostPrice); }
            set { companyinfo.EnableStockRelNoCostPrice = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public int Version
        {
            get { return companyinfo.Version; }
        }

        public string CompanyName
        {
            get { return companyinfo.CompanyName; }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum GroupLinesInVATCalculation
        {
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(companyinfo.GroupLinesInVATCalculation); }
        }

        public CylaLia.BaseLayer.DI.TaxCalcSysEnum TaxCalculationSystem
        {
            // The converted result is the base-layer TaxCalcSysEnum, not a yes/no enum.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.TaxCalcSysEnum>(companyinfo.TaxCalculationSystem); }
        }
    }
}
