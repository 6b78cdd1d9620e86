/*
 * Two enums numbered from 1, so neither one names the value 0.
 */
namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Models
{
    public enum TypeEnum
    {
        Parameter=1,
        Sql
    }

    public enum TypeEnum2
    {
        Number=1,
        Sql
    }
}
