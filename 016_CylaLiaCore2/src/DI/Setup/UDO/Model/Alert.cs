/*
 * Describes one scheduled alert and moves it into the company database. IsInDatabase looks up the
 * OALT table by AlertName. Install fills an alert object from the company's alert management
 * service, links it to a stored query found by category and name, and adds it. Install reports
 * failures through a Result rather than by throwing. Token picks the company connection for both
 * methods, so it must be set before either is called.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.Connection;
using CylaLia.Core2.Exceptions;
using CylaLia.Core2.Translations;
using System;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Tools;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
        public class Alert
        {
                /// <summary>
                /// Token selects the connection passed to ConnectionHolder.GetCompany and
                /// QueryManager.
                /// </summary>
                public string Token { get; set; }
                public bool Active { get; set; }
                public int DayOfExecution { get; set; }
                public DateTime ExecutionTime { get; set; }
                public int FrequencyInterval { get; set; }
                public AlertManagementFrequencyType FrequencyType { get; set; }
                public string AlertName { get; set; }
                public string Param { get; set; }
                public AlertManagementPriorityEnum Priority { get; set; }
                public string CategoryName { get; set; }
                public string QueryName { get; set; }
                public BoYesNoEnum SaveHistory { get; set; }

                private const string ExistsQuery = @"select ""Code"" from ""oalt"" where ""Name""=N'{0}'";
                /// <summary>
                /// Returns true when at least one OALT row has Name equal to AlertName, so
                /// duplicate names also give true.
                /// </summary>
                public bool IsInDatabase()
                {
                        var queryManager = new QueryManager();
                        queryManager.SimpleTableName = "OALT";
                        queryManager.SetSimpleWhereFields("Name");
                        queryManager.SetSimpleResultFields("Code");
                        // AlertName supplies the value for the single Name where field set above.
                        CTRecordset resultSet = queryManager.ExecuteSimpleParameters(Token, AlertName);
                        bool alertExistsInDatabaseFlag = resultSet.RecordCount > 0;
                        // RecordCount is read into a local first because the recordset is cleaned
                        // up before returning.
                        resultSet.CleanMemory();
                        return alertExistsInDatabaseFlag;
                }

                public Result Install()
                {
                        BaseLayer.DI.AlertManagement alertMgmt = null;
                        AlertManagementParams alertParams = null;
                        // The service is fetched outside the try, so a failure here escapes as an
                        // exception instead of becoming a Result error.
                        AlertManagementService service = (AlertManagementService)ConnectionHolder.GetCompany(Token).GetCompanyService().GetBusinessService(ServiceTypes.AlertManagementService);
                        try
                        {
                                alertMgmt = (AlertManagement)service.GetDataInterface(AlertManagementServiceDataInterfaces.atsdiAlertManagement);
                                // The bool is mapped to tYES or tNO.
                                alertMgmt.Active = Active ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;
                                alertMgmt.DayOfExecution = DayOfExecution;
                                alertMgmt.ExecutionTime = ExecutionTime;
                                alertMgmt.FrequencyInterval = FrequencyInterval;
                                alertMgmt.FrequencyType = FrequencyType;
                                alertMgmt.Name = AlertName;
                                alertMgmt.Param = Param;
                                alertMgmt.Priority = Priority;
                                // The query key is looked up by category and query name; an
                                // exception from this lookup is caught below.
                                alertMgmt.QueryID = Query.GetQueryKey(Token, CategoryName, QueryName);
                                alertMgmt.SaveHistory = SaveHistory;

                                service.AddAlertManagement(alertMgmt);
                                // On success an empty Result is returned, so callers check its
                                // Errors for failure.
                                return new Exceptions.Result();
                        }
                        catch(Exception ex)
                        {
                                var result = new Exceptions.Result();
                                var error = new Exceptions.Error();
                                // The exception message is placed into the translated
                                // "AlertInstallException" text.
                                result.Errors.Add(new Exceptions.Error(Translation.GetTranslatedMessage("AlertInstallException", ex.Message)));
                                return result;
                        }
                        finally
                        {
                                // The finally block releases the COM objects on both the success
                                // and failure paths.
                                Memory.ReleaseComObject(service);
                                Memory.ReleaseComObject(alertMgmt);
                                Memory.ReleaseComObject(alertParams);
                        }
                }
        }
}
