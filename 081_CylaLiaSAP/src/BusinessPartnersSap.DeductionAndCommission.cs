/*
 * Exposes the partner's deduction, price list, interest and commission settings by passing each
 * get and set straight to the same-named member of the businesspartners field. No property
 * converts, validates or caches a value, so a read returns that field's current value and a write
 * goes directly to it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    internal partial class BusinessPartnersSap : BaseCOMBridge, BusinessPartners
    {
        /// <summary>
        /// The value passes through unchanged, with no range check here, so a percent such as 150
        /// or -5 reaches the underlying object as given.
        /// </summary>
        public double DeductionPercent
        {
            get
            {
                return businesspartners.DeductionPercent;
            }

            set
            {
                businesspartners.DeductionPercent = value;
            }
        }

        /// <summary>
        /// The DateTime is handed over as is, including its Kind and time of day.
        /// </summary>
        public DateTime DeductionValidUntil
        {
            get
            {
                return businesspartners.DeductionValidUntil;
            }

            set
            {
                businesspartners.DeductionValidUntil = value;
            }
        }
        public int PriceListNum
        {
            get
            {
                return businesspartners.PriceListNum;
            }

            set
            {
                businesspartners.PriceListNum = value;
            }
        }


        public double IntrestRatePercent
        {
            get
            {
                return businesspartners.IntrestRatePercent;
            }

            set
            {
                businesspartners.IntrestRatePercent = value;
            }
        }
        public double CommissionPercent
        {
            get
            {
                return businesspartners.CommissionPercent;
            }

            set
            {
                businesspartners.CommissionPercent = value;
            }
        }
        public int CommissionGroupCode
        {
            get
            {
                return businesspartners.CommissionGroupCode;
            }

            set
            {
                businesspartners.CommissionGroupCode = value;
            }
        }
    }
}
