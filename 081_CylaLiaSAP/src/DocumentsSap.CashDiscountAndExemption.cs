/*
 * Exposes central bank, cash discount, reservation, project and tax exemption validity fields of
 * the wrapped documents object, with each accessor reading or writing it directly. Yes/no values
 * pass through Wrapper.ConvertEnum, so callers use the wrapper's BoYesNoEnum.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    partial class DocumentsSap : BaseCOMBridge, Documents, IBaseSap
    {
        /// <summary>
        /// PostSharp's Log aspect logs each accessor call, and the value reaches documents
        /// unchanged.
        /// </summary>
        [Log]
        public string CentralBankIndicator
        {
            get
            {
                return documents.CentralBankIndicator;
            }
            set
            {
                documents.CentralBankIndicator = value;
            }
        }
        [Log]
        public BoYesNoEnum MaximumCashDiscount
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documents.MaximumCashDiscount);
            }
            set
            {
                // The underlying property takes SAPbobsCOM.BoYesNoEnum, so the wrapper value is
                // converted before it is assigned.
                documents.MaximumCashDiscount = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        /// <summary>
        /// There is no setter, so through this class the reservation flag can only be read.
        /// </summary>
        [Log]
        public BoYesNoEnum Reserve
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(documents.Reserve);
            }

        }
        [Log]
        public string Project
        {
            get
            {
                return documents.Project;
            }
            set
            {
                documents.Project = value;
            }
        }
        /// <summary>
        /// The two exemption dates are passed on separately, with no check here that From comes
        /// before To.
        /// </summary>
        [Log]
        public DateTime ExemptionValidityDateFrom
        {
            get
            {
                return documents.ExemptionValidityDateFrom;
            }
            set
            {
                documents.ExemptionValidityDateFrom = value;
            }
        }
        [Log]
        public DateTime ExemptionValidityDateTo
        {
            get
            {
                return documents.ExemptionValidityDateTo;
            }
            set
            {
                documents.ExemptionValidityDateTo = value;
            }
        }
    }
}
