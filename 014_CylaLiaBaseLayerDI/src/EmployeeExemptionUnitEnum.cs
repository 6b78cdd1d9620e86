/*
 * Lists the units used by the exemption and additional amounts on EmployeesInfo; an unset field
 * reads as eeu_None, the zero value.
 */
namespace CylaLia.BaseLayer.DI {
    public enum EmployeeExemptionUnitEnum 
    {
        eeu_None = 0,
        eeu_Yearly = 1,
        eeu_Monthly = 2,
        eeu_Weekly = 3,
        eeu_Daily = 4       
    }
}
