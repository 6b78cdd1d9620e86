/*
 * Lists the payment methods for EmployeesInfo.PaymentMethod; a field left unset reads as epm_None,
 * the zero value.
 */
namespace CylaLia.BaseLayer.DI {
    public enum EmployeePaymentMethodEnum 
    {
        epm_None = 0,
        epm_BankTransfer = 1
    }
}
