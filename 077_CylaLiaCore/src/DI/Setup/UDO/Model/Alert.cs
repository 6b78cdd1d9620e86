/*
 * Describes an alert definition and installs it through the SAP Business One DI API's
 * AlertManagementService, relying on the connection in ConnectionHolder.Company. IsInDatabase
 * looks up OALT rows by alert name through QueryManager. Install copies the properties into a new
 * AlertManagement data interface, resolves the query key from category and query names, and adds
 * the alert. Exceptions inside Install's try block become a Result carrying a translated error,
 * and the acquired COM objects are released afterwards.
 */
namespace CylaLia.Core.DI.Setup.UDO.Model
{
    using CylaLia.Core.Connection;
    using CylaLia.Core.DI.Database;
    using CylaLia.Core.DI.Tools;
    using CylaLia.Core.Exceptions;
    using CylaLia.Core.Translations;

    public class Alert
    {
        /// <summary>
        /// Passed along with the alert name to query execution, and with the category and query
        /// names to Query.GetQueryKey.
        /// </summary>
        public string Token { get; set; }

        public bool Active { get; set; }

        public int DayOfExecution { get; set; }

        public System.DateTime ExecutionTime { get; set; }

        public int FrequencyInterval { get; set; }

        public SAPbobsCOM.AlertManagementFrequencyType FrequencyType { get; set; }

        public string AlertName { get; set; }

        public string Param { get; set; }

        public SAPbobsCOM.AlertManagementPriorityEnum Priority { get; set; }

        public string CategoryName { get; set; }

        public string QueryName { get; set; }

        public SAPbobsCOM.BoYesNoEnum SaveHistory { get; set; }

        /// <summary>
        /// Matches on Name only, so it returns true when at least one OALT row has this AlertName.
        /// </summary>
        public bool IsInDatabase()
        {
            CylaLia.Core.DI.Database.CTRecordset CTRecordset = null;
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "OALT";
            queryManager.SetSimpleWhereFields(new string[] { "Name" });
            queryManager.SetSimpleResultFields(new string[] { "Code" });
            CTRecordset = queryManager.ExecuteSimpleParameters(this.Token, this.AlertName);
            // The count is read before CleanMemory frees the recordset.
            bool any = CTRecordset.RecordCount > 0;
            CTRecordset.CleanMemory();
            return any;
        }

        /// <summary>
        /// Returns an empty Result on success; it does no existence check of its own.
        /// </summary>
        public Result Install()
        {
            SAPbobsCOM.AlertManagement alertManagementObj = null;
            SAPbobsCOM.AlertManagementParams logAlertManagementParams = null;
            // Obtained outside the try, so an exception here propagates instead of becoming a
            // Result.
            SAPbobsCOM.AlertManagementService alertManagementService = ConnectionHolder.Company.GetCompanyService().GetBusinessService(SAPbobsCOM.ServiceTypes.AlertManagementService);
            try
            {
                alertManagementObj = alertManagementService.GetDataInterface(SAPbobsCOM.AlertManagementServiceDataInterfaces.atsdiAlertManagement);
                alertManagementObj.Active = this.Active ? SAPbobsCOM.BoYesNoEnum.tYES : SAPbobsCOM.BoYesNoEnum.tNO;
                alertManagementObj.DayOfExecution = this.DayOfExecution;
                alertManagementObj.ExecutionTime = this.ExecutionTime;
                alertManagementObj.FrequencyInterval = this.FrequencyInterval;
                alertManagementObj.FrequencyType = this.FrequencyType;
                alertManagementObj.Name = this.AlertName;
                alertManagementObj.Param = this.Param;
                alertManagementObj.Priority = this.Priority;
                // The alert runs the saved query found by this category and query name.
                alertManagementObj.QueryID = Query.GetQueryKey(this.Token, this.CategoryName, this.QueryName);
                alertManagementObj.SaveHistory = this.SaveHistory;
                alertManagementService.AddAlertManagement(alertManagementObj);
                return new Result();
            }
            catch (System.Exception ex)
            {
                var result = new Result();
                var error = new Error();
                // The exception message is inserted into the translated AlertInstallException
                // text.
                result.Errors.Add(new Error(Translation.GetTranslatedMessage("AlertInstallException", ex.Message)));
                return result;
            }
            finally
            {
                // Runs on both success and failure; alertManagementObj is still null if
                // GetDataInterface threw.
                Memory.ReleaseComObject(alertManagementService);
                Memory.ReleaseComObject(alertManagementObj);
                Memory.ReleaseComObject(logAlertManagementParams);
            }
        }
    }
}
