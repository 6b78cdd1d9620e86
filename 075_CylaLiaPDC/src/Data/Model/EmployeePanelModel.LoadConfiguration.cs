/*
 * Loads the logged-in employee's roles and the production data capture settings into this panel
 * model and the shared BaseModel, and raises property change notifications for bound views.
 * LoadConfiguration first reads the employee's flags, then loads the downtime data and the active
 * setting record. It then reads the global configuration row into the same _tempValue variable.
 * When a setting record exists, most options come from it; otherwise they come from the global
 * row. A few options are always read from the global row.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Dynamic;
using CylaLia.PDC.Data.Configurations;
using System.Windows.Controls;
using CylaLia.PDC.Data.Model.Weighting;

namespace CylaLia.PDC.Data.Model
{
    public partial class EmployeePanelModel : INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no subscribers the null-conditional call does nothing, so it is safe to call before
        /// any view binds.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
        private void LoadConfiguration()
        {
                // Result blocks the calling thread until the query finishes, and only the first
                // returned row is read.
                dynamic _tempValue = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($"SELECT \"U_PDC_RMNGMT\", \"U_PDC_IsDownTimeTech\", \"U_PDC_IsDownTimeSuperv\", \"U_PDC_MoOthRes\" " +
                        $"FROM \"OHEM\" WHERE \"empID\" = {EmplID}").Result;
                // The comparison ignores case, so "y" and "Y" both give true; any other value,
                // such as "N", gives false.
                BaseModel.IsCanChangeResource = _tempValue.First.U_PDC_MoOthRes.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase) ? true : false;
            
                CanOpenMngmntBoard = _tempValue.First.U_PDC_RMNGMT.Value.Equals("Y", StringComparison.InvariantCultureIgnoreCase);
                IsTechnican = _tempValue.First.U_PDC_IsDownTimeTech.Value.Equals("Y", StringComparison.InvariantCultureIgnoreCase);
                IsDownTimeSupervisor = _tempValue.First.U_PDC_IsDownTimeSuperv.Value.Equals("Y", StringComparison.InvariantCultureIgnoreCase);
                // Runs after the role flags above are set and before the setting record is
                // fetched.
                LoadAvailableDownTimeReasons();
                LoadAvailableDownTimeTechnican();
                LoadDownTimeTiles();
                // A null result here sends the code below to the global configuration row instead
                // of the user record.
                _UserSettings = BaseModel.GetActiveSettingRecord();

            // Reassigns _tempValue, so every later _tempValue.First read refers to this global
            // row, not the employee row.
            _tempValue = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>("SELECT * FROM \"@CT_PF_CONFIG\"").Result;
            BaseModel.IsBatchFromMOR = ((string)_tempValue.First.U_BatchCreate.Value).Equals("Y", StringComparison.InvariantCultureIgnoreCase);
            dynamic _value = _tempValue.First.U_SbSIssFromProd.Value;
            // Null, empty or exactly "N" gives false; any other value gives true, including "n",
            // because the dynamic string comparison is case-sensitive.
            BaseModel.Configuration.StepByStepIssueAfterBarcode = (_value == null || _value == "" || _value == "N") ? false : true;

            if (_UserSettings != null)
            {
                // Compares against the enum directly, whereas the attachment flags below compare
                // the raw text with "y".
                IsEnabledMultipleWarehouse = _UserSettings.U_PDCAirM == CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType.Yes;
                IsDisableBindingOperations = _UserSettings.U_PDCDOb == CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType.Yes;
                attachmentsFromBOM = ((_UserSettings.U_AttFromBOM).Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
                attachmentsFromMor = ((_UserSettings.U_AttFromMOR).Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
                DisableWarningResourceOccupied = _UserSettings.U_DisRscOccupWrng == CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType.Yes;
                attachmentsFromItemDetails = ((_UserSettings.U_AttFromItD).Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
                BaseModel.Configuration.SynchronizeTeamWork = ((_UserSettings.U_PDCSynchLines).Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
                IsEnableConfirmEveryWeight = ((_UserSettings.U_PDCConfirmEveryWeight).Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
                WeightRangeMode = GetWeightRangeMode(_UserSettings.U_PDCWeightRangeMode);
                // The value is copied as it is, with no Y/N conversion.
                BaseModel.Configuration.UseLeftQty = _UserSettings.U_AutLftQty;
                try
                {
                    // Single quotes in Code are doubled so the value stays inside the SQL string
                    // literal; for example, A'B becomes A''B.
                    dynamic tempValue = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($"SELECT \"U_PDCReceiptMode\",\"U_PDCIssueMode\",\"U_ItemDescriptionFunction\",\"U_IssueReceiptFunction\" FROM \"@CT_PF_OPDC\" WHERE \"Code\" = '{_UserSettings.Code?.Replace("'", "''")}'").Result;
                    
                    // Any exception in this block is swallowed, including one from a missing row
                    // or a null mode. Assignments made before the failing line keep their new
                    // values, and the ones after it keep their old values.
                    string ReceiptMode = tempValue.First.U_PDCReceiptMode.Value;
                    string IssueMode = tempValue.First.U_PDCIssueMode.Value;
                    BaseModel.ItemDescriptionFunctionName = tempValue.First.U_ItemDescriptionFunction.Value;
                    BaseModel.IssueReceiptItemFunctionName = tempValue.First.U_IssueReceiptFunction.Value;
                    // Only "O", in either case, turns the option on; any other mode leaves it off.
                    openIssueAfterReceipt = ReceiptMode.Equals("O", StringComparison.InvariantCultureIgnoreCase);
                    openReceiptAfterIssue = IssueMode.Equals("O", StringComparison.InvariantCultureIgnoreCase);
                }
                catch
                {
                }

            }
            else
            {
                // Fallback path, used when no setting record exists: the same options are read
                // from the global configuration row.
                BaseModel.Configuration.UseLeftQty = _tempValue.First.U_PDCSuggestQty.Value;
                attachmentsFromBOM = (_tempValue.First.U_PDCAtBOM.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
                attachmentsFromMor = (_tempValue.First.U_PDCAtMOR.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
                attachmentsFromItemDetails = (_tempValue.First.U_PDCAtIDT.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
                IsEnabledMultipleWarehouse = (_tempValue.First.U_PDCAirM.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
                IsDisableBindingOperations = (_tempValue.First.U_PDCDOb.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
                DisableWarningResourceOccupied = (_tempValue.First.U_DisRscOccupWrng.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
                BaseModel.Configuration.SynchronizeTeamWork = (_tempValue.First.U_PDCSynchLines.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
                IsEnableConfirmEveryWeight = (_tempValue.First.U_PDCConfirmEveryWeight.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
                WeightRangeMode = GetWeightRangeMode(_tempValue.First.U_PDCWeightRangeMode.Value);
                
                try
                {
                    // A null mode makes Equals throw. The empty catch then leaves both open-after
                    // flags unchanged.
                    string ReceiptMode = _tempValue.First.U_PDCReceiptMode.Value;
                    string IssueMode = _tempValue.First.U_PDCIssueMode.Value;

                    openIssueAfterReceipt = ReceiptMode.Equals("O", StringComparison.InvariantCultureIgnoreCase);
                    openReceiptAfterIssue = IssueMode.Equals("O", StringComparison.InvariantCultureIgnoreCase);
                }
                catch
                {

                }
            }
            // These options always come from the global row, whether or not a user record exists.
            isSynchronizedDateTimeFromDBServer = (_tempValue.First.U_GetDaTfDb.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
            isShowNotFinishedWeightDocumentAfterLogin = (_tempValue.First.U_PDCSNFWG.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
            isForceEnabledForWeightDocument = (_tempValue.First.U_PDCIsFOE.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
            isPrecissionWeightForItemDetails = (_tempValue.First.U_PDCIsPWfI.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
            // Stored as raw text with no conversion.
            ActionInDownTimeRegistration = _tempValue.First.U_PDPaAfD.Value;
            CreateNewTileAfterDown = (_tempValue.First.U_PDCRaiseDown.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
            // This branch also needs a non-null Code, so a record without a Code takes the memo
            // and tare option from the global row.
            if (_UserSettings != null && _UserSettings.Code != null)
            {
                AfterLoginMessage = _UserSettings.U_PDCMemo;
                isForceTareBetweenEachWeighing = ((_UserSettings.U_PDCForceTare).Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
                try
                {
                    // The split does not trim, so "A, B" yields "A" and " B". The entries are
                    // added to whatever the collection already holds.
                    if (!string.IsNullOrEmpty(_UserSettings.U_PDCLocalizations))
                        foreach (var item in _UserSettings.U_PDCLocalizations.Split(','))
                            weightScaleLocalizations.Add(item);
                }
                catch (AggregateException e)
                {
                    // When an inner exception is present, its message is logged in place of the
                    // wrapper's message.
                    if (e.InnerException != null)
                        logger.LogException(NLog.LogLevel.Error, e.InnerException.Message, e.InnerException);
                    else
                        logger.LogException(NLog.LogLevel.Error, e.Message, e);
                }
                catch (Exception e)
                {
                    // Errors are logged with a prefix and loading continues; the localizations
                    // added before the failure stay in the collection.
                    logger.LogException(NLog.LogLevel.Error, "Get Weight Scale Localizations: " + e.Message, e);
                }
            }
            else
            {
                AfterLoginMessage = _tempValue.First.U_PDCMemo.Value;
                // string.Equals returns false for a null value instead of throwing, unlike the
                // instance Equals calls above.
                isForceTareBetweenEachWeighing = string.Equals(_tempValue.First.U_PDCForceTare.Value, "Y", StringComparison.InvariantCultureIgnoreCase);
            }
        }
    }
}
