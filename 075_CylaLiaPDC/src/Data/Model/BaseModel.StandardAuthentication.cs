/*
 * Checks an employee's login by querying the OHEM table for the row whose U_PDC_LOGIN matches the
 * EmployeeLogin property, then comparing the given password with that row's U_PDC_PASS. On success
 * it returns true and passes the employee ID and names out. Every failure path sets the out values
 * to 0 and empty strings, returns false and logs any exception.
 */
namespace CylaLia.PDC.Data.Model
{
    using CylaLia.PDC.UI.Resources.Translations;
    using CylaLia.PDC.Data.Model.AppEngine;
    using NLog;
using System;
using System.ComponentModel;
    public partial class BaseModel : INotifyPropertyChanged
    {
        private bool StandardAutheticationMechanism(string password, out int emplID, out string _firstName, out string _lastName)
        {
            try
            {
                // Single quotes in EmployeeLogin are doubled inside the SQL literal. Because
                // .Result blocks, a failed query surfaces as an AggregateException.
                dynamic emp = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($"SELECT \"U_PDC_PASS\", \"U_PDC_LOGIN\", \"firstName\", \"lastName\", \"empID\", \"Active\" FROM \"OHEM\" WHERE \"U_PDC_LOGIN\" = '{EmployeeLogin?.Replace("'", "''")}'").Result;

                // Zero matching rows and several matching rows both count as a failed login.
                if (emp.Count == 1)
                {
                    dynamic firstName = emp.First.firstName.Value;
                    dynamic lastName = emp.First.lastName.Value;
                    // empID is parsed from its value, so a non-numeric value throws and the catch
                    // below handles it.
                    dynamic empID = int.Parse(emp.First.empID.Value);
                    dynamic pass = emp.First.U_PDC_PASS.Value;
                    // An inactive user throws with a translated message, which the general catch
                    // logs and turns into false.
                    if (!string.Equals(emp.First.Active.Value, "Y", StringComparison.InvariantCultureIgnoreCase))
                        throw new Exception(Translations.UserIsNotActive);
                    // The comparison is case-sensitive, and a null password throws into the catch
                    // below.
                    if (password.Equals(pass))
                    {
                        emplID = empID;
                        _firstName = firstName;
                        _lastName = lastName;
                        return true;
                    }
                    else
                    {
                        emplID = 0;
                        _firstName = string.Empty;
                        _lastName = string.Empty;
                        return false;
                    }
                }
                else
                {
                    emplID = 0;
                    _firstName = string.Empty;
                    _lastName = string.Empty;
                    return false;
                }
            }
            catch (AggregateException ae)
            {
                // The inner exception holds the query's real error, so it is logged when present.
                if (ae.InnerException != null)
                    logger.LogException(LogLevel.Error, ae.InnerException.Message, ae.InnerException);
                else
                    logger.LogException(LogLevel.Error, ae.Message, ae);
                emplID = 0;
                _firstName = string.Empty;
                _lastName = string.Empty;
                return false;
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, $"Standard authentication error: {ex.Message}", ex);
                emplID = 0;
                _firstName = string.Empty;
                _lastName = string.Empty;
                return false;
            }
        }

    }
}
