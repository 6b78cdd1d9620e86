/*
 * Reads an employee's rights from the OHEM table and the global options from the @CT_PF_CONFIG
 * table, then sets the panel's flags and the shared BaseModel configuration. When an active
 * user-settings record exists, most options come from it, and the receipt and issue modes come
 * from @CT_PF_OPDC by that record's Code. Otherwise the same options come from the global config
 * row. The weighing, date/time and down-time options at the end always come from the global row.
 * Every query blocks on .Result, so the method returns only after all lookups finish.
 */
using CylaLia.PDC.Data;
using CylaLia.PDC.Data.Configurations;
using CylaLia.PDC.Data.Model.Weighting;
using System;
using System.ComponentModel;

namespace CylaLia.PDC.Data.Model
{
    public partial class EmployeePanelModel : INotifyPropertyChanged
    {
        /// <summary>
        /// EmplID must be set before this runs, because the first query filters OHEM on it.
        /// </summary>
        private void LoadConfiguration()
        {

            // Only the first returned row is read, through First; the result's shape is resolved
            // at run time because it is dynamic.
            dynamic configOhem = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($@"SELECT ""U_PDC_RMNGMT"", ""U_PDC_IsDownTimeTech"", ""U_PDC_IsDownTimeSuperv"", ""U_PDC_MoOthRes"" FROM ""OHEM"" WHERE ""empID"" = {EmplID}").Result;
            // For each OHEM flag, any case of "y" gives true, and every other value, including
            // "N", gives false.
            BaseModel.IsCanChangeResource = configOhem.First.U_PDC_MoOthRes.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase) ? true : false;
            CanOpenMngmntBoard = (configOhem.First.U_PDC_RMNGMT.Value.Equals("Y", StringComparison.InvariantCultureIgnoreCase)) ? true : false;
            IsTechnican = (configOhem.First.U_PDC_IsDownTimeTech.Value.Equals("Y", StringComparison.InvariantCultureIgnoreCase)) ? true : false;
            IsDownTimeSupervisor = (configOhem.First.U_PDC_IsDownTimeSuperv.Value.Equals("Y", StringComparison.InvariantCultureIgnoreCase)) ? true : false;
            LoadAvailableDownTimeReasons();
            LoadAvailableDownTimeTechnican();
            LoadDownTimeTiles();
            // The result decides the source of most options below: a non-null record wins, and
            // null falls back to the global config row.
            _UserSettings = BaseModel.GetActiveSettingRecord();
            dynamic config = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(@"SELECT * FROM ""@CT_PF_CONFIG""").Result;
            // The cast to string makes this Equals call bind statically instead of through the
            // dynamic binder.
            BaseModel.IsBatchFromMOR = ((string)config.First.U_BatchCreate.Value).Equals("Y", StringComparison.InvariantCultureIgnoreCase);
            var value = config.First.U_SbSIssFromProd.Value;
            // This comparison is case-sensitive, unlike the others. For example, null, "" or "N"
            // turn the step-by-step issue off, while "Y" and even lowercase "n" turn it on.
            if (value == null || value == "" || value == "N")
                BaseModel.Configuration.StepByStepIssueAfterBarcode = false;
            else
                BaseModel.Configuration.StepByStepIssueAfterBarcode = true;
            if (_UserSettings != null)
            {
                // Some user-settings fields are typed YesNoType enums and are compared with Yes;
                // others are strings matched against "y" ignoring case.
                IsEnabledMultipleWarehouse = _UserSettings.U_PDCAirM == Enums.YesNoType.Yes;
                IsDisableBindingOperations = _UserSettings.U_PDCDOb == Enums.YesNoType.Yes;
                attachmentsFromBOM = (_UserSettings.U_AttFromBOM.Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
                attachmentsFromMor = (_UserSettings.U_AttFromMOR.Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
                DisableWarningResourceOccupied = _UserSettings.U_DisRscOccupWrng == Enums.YesNoType.Yes;
                attachmentsFromItemDetails = (_UserSettings.U_AttFromItD.Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
                BaseModel.Configuration.SynchronizeTeamWork = (_UserSettings.U_PDCSynchLines.Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
                IsEnableConfirmEveryWeight = (_UserSettings.U_PDCConfirmEveryWeight.Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
                WeightRangeMode = GetWeightRangeMode(_UserSettings.U_PDCWeightRangeMode);
                // The user value is copied as is, with no conversion.
                BaseModel.Configuration.UseLeftQty = _UserSettings.U_AutLftQty;

                // If the OPDC lookup fails, the empty catch keeps the earlier receipt/issue flags.
                // Function names assigned before the failing line keep their new values.
                try
                {
                    // Doubling single quotes keeps the Code inside the SQL literal. A null Code
                    // becomes the empty string, so the query compares against ''.
                    dynamic pdcConfig = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($@"SELECT ""U_PDCReceiptMode"",""U_PDCIssueMode"",""U_ItemDescriptionFunction"",""U_IssueReceiptFunction"" FROM ""@CT_PF_OPDC"" WHERE ""Code"" = '" + (_UserSettings.Code ?? string.Empty).Replace("'", "''") + @"'").Result;
                    string val = pdcConfig.First.U_PDCReceiptMode.Value;
                    string val3 = pdcConfig.First.U_PDCIssueMode.Value;
                    BaseModel.ItemDescriptionFunctionName = pdcConfig.First.U_ItemDescriptionFunction.Value;
                    BaseModel.IssueReceiptItemFunctionName = pdcConfig.First.U_IssueReceiptFunction.Value;
                    // "O" in either mode turns on the matching follow-up dialog. Any other letter
                    // leaves it off.
                    openIssueAfterReceipt = val.Equals("O", StringComparison.InvariantCultureIgnoreCase);
                    openReceiptAfterIssue = val3.Equals("O", StringComparison.InvariantCultureIgnoreCase);
                }
                catch
                {
                }
            }
            else
            {
                // No user record exists here, so the global row supplies the same options under
                // its own column names.
                BaseModel.Configuration.UseLeftQty = config.First.U_PDCSuggestQty.Value;

                attachmentsFromBOM = config.First.U_PDCAtBOM.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase) ? true : false;
                attachmentsFromMor = config.First.U_PDCAtMOR.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase) ? true : false;
                attachmentsFromItemDetails = config.First.U_PDCAtIDT.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase) ? true : false;
                IsEnabledMultipleWarehouse = config.First.U_PDCAirM.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase) ? true : false;
                if (config.First.U_PDCDOb.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase))
                    IsDisableBindingOperations = true;
                else
                    IsDisableBindingOperations = false;
                DisableWarningResourceOccupied = config.First.U_DisRscOccupWrng.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase) ? true : false;
                BaseModel.Configuration.SynchronizeTeamWork = config.First.U_PDCSynchLines.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase) ? true : false;
                IsEnableConfirmEveryWeight = config.First.U_PDCConfirmEveryWeight.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase) ? true : false;
                WeightRangeMode = GetWeightRangeMode(config.First.U_PDCWeightRangeMode.Value);
                // The same rule as the user branch holds here: a failure while reading the modes
                // leaves both flags as they were.
                try
                {
                    string val = config.First.U_PDCReceiptMode.Value;
                    string val3 = config.First.U_PDCIssueMode.Value;
                    openIssueAfterReceipt = val.Equals("O", StringComparison.InvariantCultureIgnoreCase);
                    openReceiptAfterIssue = val3.Equals("O", StringComparison.InvariantCultureIgnoreCase);
                }
                catch
                {
                }

            }

            // These options are read from the global row whether or not a user record was found.
            isSynchronizedDateTimeFromDBServer = config.First.U_GetDaTfDb.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase) ? true : false;
            isShowNotFinishedWeightDocumentAfterLogin = config.First.U_PDCSNFWG.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase) ? true : false;
            isForceEnabledForWeightDocument = config.First.U_PDCIsFOE.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase) ? true : false;
            isPrecissionWeightForItemDetails = config.First.U_PDCIsPWfI.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase) ? true : false;
            // The raw column value is stored with no conversion.
            ActionInDownTimeRegistration = config.First.U_PDPaAfD.Value;
            CreateNewTileAfterDown = config.First.U_PDCRaiseDown.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase) ? true : false;
            // A user record with a null Code also falls to the global memo and force-tare values
            // below.
            if (_UserSettings != null && _UserSettings.Code != null)
            {
                AfterLoginMessage = _UserSettings.U_PDCMemo;
                // Here Equals is called on the value itself, while the global branch uses the
                // static string.Equals, which returns false for a null value instead of calling a
                // method on it.
                isForceTareBetweenEachWeighing = (_UserSettings.U_PDCForceTare.Equals("y", StringComparison.CurrentCultureIgnoreCase)) ? true : false;
                try
                {
                    if (!string.IsNullOrEmpty(_UserSettings.U_PDCLocalizations))
                    {
                        // Entries are not trimmed, and empty segments are kept. For example, "A,
                        // B,," yields "A", " B", "" and "". Nothing here clears
                        // weightScaleLocalizations first, so entries are added to what it already
                        // holds.
                        string[] localizations = _UserSettings.U_PDCLocalizations.Split(new char[] { ',' });
                        foreach (var localization in localizations)
                        {
                            weightScaleLocalizations.Add(localization);
                        }
                    }
                }
                catch (AggregateException ex)
                {
                    // The inner exception is preferred so the log records the underlying cause
                    // instead of the wrapper.
                    if (ex.InnerException != null)
                    {
                        logger.LogException(NLog.LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                    }
                    else
                    {
                        logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
                    }
                }
                catch (Exception ex)
                {
                    logger.LogException(NLog.LogLevel.Error, "Get Weight Scale Localizations: " + ex.Message, ex);
                }
            }
            else
            {
                AfterLoginMessage = config.First.U_PDCMemo.Value;
                // string.Equals returns false for a null column value, so a missing setting means
                // no forced tare.
                isForceTareBetweenEachWeighing = string.Equals(config.First.U_PDCForceTare.Value, "Y", StringComparison.InvariantCultureIgnoreCase);

            }

        }
    }
}
