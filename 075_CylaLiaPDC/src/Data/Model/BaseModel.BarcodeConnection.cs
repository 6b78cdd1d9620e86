/*
 * Signs an employee in or out from a scanned barcode, returning true when a connect or disconnect
 * was carried out. It requires a connected status, looks up the employee row matching the barcode,
 * and requires that row to be active. If the employee panel is showing, scanning the same employee
 * again disconnects them, while scanning someone else replaces them. The connection itself runs on
 * a background task, and failures there are logged and reset the loading and panel flags.
 */
using CylaLia.PDC.UI.Resources.Translations;
using MahApps.Metro.Controls;
using NLog;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using CylaLia.PDC.Data.Model.AppEngine;

namespace CylaLia.PDC.Data.Model
{
    public partial class BaseModel : INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #region Barcode reading

        public async Task<bool> CustomBarcodeConnectionMehanism(string BarcodeID)
        {
            try
            {
                if (Status != AppStatus.Connected)
                {
                    logger.Log(NLog.LogLevel.Warn, Translations.YouAreNotConnected);
                    return false;
                }

                // Both sides are upper-cased so the match ignores case, and single quotes are
                // doubled so a barcode like o'neil becomes 'O''NEIL' in the query. Blocking on
                // Result surfaces query failures as an AggregateException, which the outer catch
                // unwraps.
                dynamic employees = AppEngineClient.Commands
                                .GetQueryResult<dynamic>("SELECT \"U_PDC_LOGIN\", \"firstName\", \"lastName\", \"empID\", \"Active\" FROM \"OHEM\" WHERE UPPER(\"U_PDC_BARCODE\") = '" + BarcodeID.ToUpper().Replace("'", "''") + "'").Result;

                // Zero or several matching rows fall through to return false.
                if (employees.Count == 1)
                {
                    var firstName = employees.First.firstName.Value;
                    var lastName = employees.First.lastName.Value;
                    // A non-numeric empID throws here and is caught below, so the method returns
                    // false.
                    var empID = int.Parse(employees.First.empID.Value);
                    if (!string.Equals(employees.First.Active.Value, "Y", StringComparison.InvariantCultureIgnoreCase))
                    {
                        logger.Log(NLog.LogLevel.Warn, Translations.UserIsNotActive);
                        return false;
                    }
                    if (RCPVisible)
                    {
                        // A repeat scan of the connected employee acts as a toggle and logs them
                        // out without reconnecting.
                        if (EmployeeModel.EmplID == empID)
                        {
                            EmployeeModel.DisconnectEmployee();
                            return true;
                        }
                        else
                        {
                            EmployeeModel.DisconnectEmployee();
                        }
                    }
                    IsLoadingData = true;
                    EmployeeModel = new EmployeePanelModel(this, empID, firstName, lastName);

                    // Failures inside EmployeeConnected are handled within this task, so the
                    // method still returns true once the task ends.
                    await Task.Run(() =>
                    {
                        try
                        {
                            EmployeeConnected(string.Format("{0} {1}", firstName, lastName), empID);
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
                            // Clears the loading and panel flags after a failed connect.
                            IsLoadingData = false;
                            RCPVisible = false;
                        }
                        catch (Exception ex)
                        {
                            IsLoadingData = false;
                            RCPVisible = false;
                            logger.Log(LogLevel.Error, ex.Message, ex);
                        }
                    });
                    return true;
                }
                return false;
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
                return false;
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, "Barcode authentication error: " + ex.Message, ex);
                return false;
            }
        }

        #endregion

    }
}
