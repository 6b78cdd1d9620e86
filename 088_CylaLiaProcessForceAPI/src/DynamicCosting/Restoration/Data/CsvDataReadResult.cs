/*
 * Outcomes of reading cost data from a CSV file. Success is 4, and the default value 0 is
 * FilePathIsInvalid.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.Restoration.Data
{
    public enum CsvDataReadResult
    {
        FilePathIsInvalid                   = 0,
        FileDoesNotExist                    = 1,
        CostCategoryIsNotDefined            = 2,
        NoDataInTheFile                     = 3,
        Success                             = 4
    }
}
