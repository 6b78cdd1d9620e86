/*
 * Deduction tax group codes with explicit, non-contiguous values starting at 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoDeductionTaxGroupCodeEnum
    {
        dtgcInterestReceivers = 1,
        dtgcEmployeeReceivingCommission = 2,
        dtgcWritersPrice = 3,
        /// <summary>
        /// Values jump from 3 to 6 here and later skip 9, 10 and 15 to 17; casting such an int
        /// yields an unnamed value.
        /// </summary>
        dtgcPaidServices = 6,
        dtgcPaymentsToForeignCitizens = 7,
        dtgcPaymentsForCitizensInForeignCountries = 8,
        dtgcInvalidPaymentFromCompensationFund = 11,
        dtgcRepaymentToEmployerFromCompensationFund = 12,
        dtgcRentalPayments = 13,
        dtgcPaymentsFromStudyFund = 14,
        dtgcDividendPayments = 18,
    }
}
