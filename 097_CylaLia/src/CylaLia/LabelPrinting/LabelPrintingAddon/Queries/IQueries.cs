/*
 * Declares a source of query strings for triggers, users, employees, printers, transaction types
 * and a web address. Fixed queries are properties and parameterized ones are methods, and running
 * them is left to callers.
 */
namespace CylaLia.LabelPrinting.LabelPrintingAddon.Queries
{
    public interface IQueries
    {
        string GetTriggerQuery { get; }

        string GetUserQuery(string usercode);

        string GetEmployee(int userid);

        string GetTransactionTypesQuery { get; }

        string GetAddQuery(string transactiontype); // -> Need TransactionType 

        string GetUpdateQuery(string transactiontype); // -> Need TransactionType 

        string GetUserSettingsName(string usercode);

        string GetUserPrinterFromSettings(string usersettings);

        string GetEmployeePritner(string userid);

        string GetWebAddress();
    }
}
