using CylaLia.PDC.Data.Helpers;
using CylaLia.PDC.Data.Model.AppEngine;
using CylaLia.PDC.UI.Helpers;
using CylaLia.PDC.UI.Resources.Translations;
using NLog;
using System;
using System.ComponentModel;

namespace CylaLia.PDC.Data.Model
{
    public partial class BaseModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The AES key of the saved connection password (Configuration.EncryptPassword/DecryptPassword). A placeholder:
        /// the key is not in the code, and AES refuses a key of this length, so a saved password is neither encrypted
        /// nor read back.
        /// </summary>
        internal static readonly byte[] ____ = System.Text.Encoding.UTF8.GetBytes("<aes-key>");

        private bool StandardAutheticationMechanism(string password, out int emplID, out string _firstName, out string _lastName)
        {
            try
            {
                dynamic result = AppEngineClient.Commands.GetQueryResult<object>($"SELECT \"U_PDC_PASS\", \"U_PDC_LOGIN\", \"firstName\", \"lastName\", \"empID\", \"Active\" FROM \"OHEM\" WHERE \"U_PDC_LOGIN\" = '{EmployeeLogin?.Replace("'", "''")}'").Result;

                if (result.Count == 1)
                {
                    var employeePassword = result.First.U_PDC_PASS.Value;
                    var firstName = result.First.firstName.Value;
                    var lastName = result.First.lastName.Value;
                    int employeeId = int.Parse(result.First.empID.Value);
                    string active = result.First.Active.Value;
                    
                    if (string.Equals(active, "Y", System.StringComparison.InvariantCultureIgnoreCase) == false)
                        throw new Exception(Translations.UserIsNotActive);

                    if (password.Equals(employeePassword))
                    {
                        emplID = employeeId;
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
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, ex.Message, ex);
                }

                emplID = 0;
                _firstName = string.Empty;
                _lastName = string.Empty;

                return false;
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, "Standard authentication error: " + ex.Message, ex);

                emplID = 0;
                _firstName = string.Empty;
                _lastName = string.Empty;

                return false;
            }
        }
    }
}
