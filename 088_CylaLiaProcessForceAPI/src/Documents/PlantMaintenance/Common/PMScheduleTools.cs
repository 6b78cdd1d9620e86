/*
 * Sets which controls on the plant maintenance schedule form can be edited, based on the
 * schedule's time-based, meter-based, out-of-service and manual-trigger flags. It also colours and
 * locks cells in its serviced-item matrix per row, and converts a "perform every" or "frequency
 * warning" amount into minutes. SetControlsAccess sends header control lists to FormTools.
 * SetAccessToCelservicedMiMatrix builds a CommonSetting XML document from GetControlledCells for
 * each row and applies it in one UpdateFromXML call. Column indexes come from a MatrixColumns
 * object cached in FormDataHolder, which SetMatrixColumnIndexes creates the first time one is
 * needed.
 */
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Exceptions;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.UI.Tools;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    /// <summary>
    /// Static helpers only. They take the form and the schedule object as arguments and keep no
    /// state of their own between calls.
    /// </summary>
    internal class PMScheduleTools
    {
        #region Controls
        /// <summary>
        /// Item UIDs of the header controls on the schedule form; SetControlsAccess groups them
        /// into time-based, meter-based and rule controls.
        /// </summary>
        internal class Controls
        {
            // status group
            public const string PerformEveryEditText = "PEveryTbx";
            public const string PerformEveryTypeComboBox = "PEveryTCmb";
            public const string FrequencyWarningEditText = "FWarnTbx";
            public const string FrequencyWarningTypeComboBox = "FWarnTCmb";
            public const string StartingValueEditText = "StValTbx";
            public const string MeterIntervalEditText = "MetIntTbx";
            public const string MeterWarningEditText = "MetWrnTbx";
            public const string ExcludingCheckBox = "ExcludCbx";
            public const string ManuallyTriggeredCheckBox = "ManTrigCbx";
            public const string SkipTimeAndMeterRulesCheckBox = "SkipRulCbx";
            public const string RunButton = "RunBtn";

            #region MyRegion

            /// <summary>
            /// The matrix of serviced items and its column UIDs. GetControlledCells compares these
            /// strings with the names returned by the cached column resource, so they must match
            /// the form's column UIDs exactly.
            /// </summary>
            internal class ServicedMis
            {
                #region MatrixID

                public const string Matrix = "CT_PF_PMS1";

                #endregion MatrixID

                #region Columns

                /// <summary>
                /// The first twelve constants form the time-based group and the next nine the
                /// meter-based group in GetControlledCells; Excluding is a group on its own.
                /// </summary>
                internal class Columns
                {
                    public const string RequiredDate = "ReqDate";
                    public const string RequiredTime = "ReqTime";
                    public const string CurrentTriggerDate = "CurTrDate";
                    public const string CurrentTriggerTime = "CurTrTime";
                    public const string LastTriggerDate = "LstTrDate";
                    public const string LastTriggerTime = "LstTrTime";
                    public const string LastServiceEndDate = "LstSvDate";
                    public const string LastServiceEndTime = "LstSvTime";
                    public const string PerformEvery = "PerfEvery";
                    public const string PerformEveryType = "PeEveryTyp";
                    public const string FrequencyWarning = "FreqWarn";
                    public const string FrequencyWarningType = "FreqWarTyp";

                    public const string StartingValue = "StartVal";
                    public const string RequiredMeterValue = "ReqMetVal";
                    public const string CurrentTriggerValue = "CurTrVal";
                    public const string MeterInterval = "MeterInter";
                    public const string MeterWarning = "MeterWarn";
                    public const string LastTriggerValue = "LstTrVal";
                    public const string MeterReadingDocNum = "MRDocNum";
                    public const string LastServiceEndValue = "LstSvVal";
                    public const string LastServiceEndMeterReadingDocNum = "MRSvDocNum";                    
                    public const string Excluding = "Excluding";
                }

                #endregion Columns
            }

            #endregion MyRegion
        }

        #endregion Controls


        /// <summary>
        /// Checked by SetAccessToCelservicedMiMatrix so that matrix settings are applied only to
        /// this form type.
        /// </summary>
        internal const string FormType = "CT_PF_PMSchedule";

        #region Methods

        /// <summary>
        /// Nothing happens outside add, OK and update modes, so find mode and other modes keep
        /// whatever access they already have. The form is frozen while the lists are applied and
        /// unfrozen in the finally block, even if the helper throws.
        /// </summary>
        internal static void SetControlsAccess(Form form, ISchedule udo)
        {
            try
            {
                if (form.Mode == BoFormMode.fm_ADD_MODE || form.Mode == BoFormMode.fm_OK_MODE ||
                    form.Mode == BoFormMode.fm_UPDATE_MODE)
                {
                    form.Freeze(true);
                    var items = form.Items;
                    try
                    {
                        var timeBased = false;
                        var meterBased = false;
                        var timeBasedAndMeterBased = false;
                        var isInService = false;
                        var manualTriggerCond = false;
                        var allDisable = false;
                        //Define list of controls
                        var timeBasedControls = new List<string>
                        {
                            Controls.PerformEveryEditText,
                            Controls.PerformEveryTypeComboBox,
                            Controls.FrequencyWarningEditText,
                            Controls.FrequencyWarningTypeComboBox
                        };
                        var meterBasedControls = new List<string>
                        {
                            Controls.StartingValueEditText,
                            Controls.MeterIntervalEditText,
                            Controls.MeterWarningEditText
                        };
                        // rulesControls holds every control this method manages. allControls holds
                        // the subset whose condition holds for the current schedule, so each
                        // control in rulesControls is either in allControls or not.
                        var rulesControls = new List<string>();
                        var allControls = new List<string>();

                        //Define sum controls
                        rulesControls.AddRange(timeBasedControls);
                        rulesControls.AddRange(meterBasedControls);
                        rulesControls.Add(Controls.ExcludingCheckBox);
                        rulesControls.Add(Controls.ManuallyTriggeredCheckBox);
                        rulesControls.Add(Controls.SkipTimeAndMeterRulesCheckBox);
                        rulesControls.Add(Controls.RunButton);

                        //Set conditions
                        timeBased = udo.U_TimeBased == YesNoType.Yes;
                        meterBased = udo.U_MeterBased == YesNoType.Yes;
                        timeBasedAndMeterBased = timeBased && meterBased;
                        // Only an explicit No counts as in service; any other value of
                        // U_OutOfService leaves the manual-trigger and run controls out of
                        // allControls.
                        isInService = udo.U_OutOfService == YesNoType.No;
                        manualTriggerCond = isInService && udo.U_ManualTrigger == YesNoType.Yes;

                        allDisable = manualTriggerCond;

                        // Example: time-based Yes, meter-based No, in service, manual trigger Yes
                        // gives the four time-based controls plus the manually-triggered,
                        // skip-rules and run controls, while Excluding stays out because only one
                        // of the two bases is set.
                        if (timeBased)
                            allControls.AddRange(timeBasedControls);

                        if (meterBased)
                            allControls.AddRange(meterBasedControls);

                        if (timeBasedAndMeterBased)
                            allControls.Add(Controls.ExcludingCheckBox);

                        if (isInService)
                            allControls.Add(Controls.ManuallyTriggeredCheckBox);

                        if (manualTriggerCond)
                            allControls.Add(Controls.SkipTimeAndMeterRulesCheckBox);

                        if (allDisable)
                            allControls.Add(Controls.RunButton);

                        //Init setup
                        API.UI.Tools.FormTools.SetControlsAutoManagedAttribute(items, rulesControls, allControls,
                            BoAutoFormMode.afm_All, BoModeVisualBehavior.mvb_False);
                    }
                    finally
                    {
                        form.Freeze(false);
                        Memory.ReleaseComObject(items);
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is rethrown unchanged, so callers see any COM or helper failure.
                throw;
            }
        }

        /// <summary>
        /// rowNumber is one-based; zero or a negative value updates every serviced-item row. For
        /// example, rowNumber 3 processes only index 2 and writes rowNum="3". A rowNumber above the
        /// row count matches no row and sends an empty Rows element. Errors are passed to
        /// ExceptionHandler.RegisterError instead of being thrown.
        /// </summary>
        internal static void SetAccessToCelservicedMiMatrix(Form form, ISchedule udo, int rowNumber = 0)
        {
            try
            {
                if (form.TypeEx == FormType && udo != null)
                {
                    var items = form.Items;
                    // This literal equals Controls.ServicedMis.Matrix, the key GetControlledCells
                    // uses for the cached column indexes, so both must name the same matrix.
                    var matrixItem = items.Item("CT_PF_PMS1");
                    var matrix = matrixItem.Specific as Matrix;
                    var commonSetting = matrix.CommonSetting;
                    //create xml
                    var xml = new XElement("CommonSetting");
                    var xRows = new XElement("Rows");

                    xml.Add(xRows);

                    try
                    {
                        form.Freeze(true);
                        for (var i = 0; i < udo.ServicedMIs.Count; i++)
                        {
                            if (rowNumber <= 0 || i == rowNumber - 1)
                            {
                                // The U_ fields read next come from the serviced-item line
                                // selected here, so this call must come before them.
                                udo.ServicedMIs.SetCurrentLine(i);

                                var outOfService = udo.ServicedMIs.U_OutOfService == YesNoType.Yes;
                                var timeBased = udo.ServicedMIs.U_TimeBased == YesNoType.Yes;
                                // A line counts as meter-based only if its flag is Yes and a
                                // U_EMType value is set; otherwise its meter columns are locked.
                                var meterBased = udo.ServicedMIs.U_MeterBased == YesNoType.Yes && !string.IsNullOrEmpty(udo.ServicedMIs.U_EMType);
                                var timeBasedAndMeterBased = timeBased && meterBased;

                                var cells = GetControlledCells(form, outOfService, timeBased, meterBased,
                                    timeBasedAndMeterBased);

                                var xRow = new XElement("Row", new XAttribute("rowNum", i + 1));
                                xRow.Add(cells);
                                xRows.Add(xRow);
                            }
                        }

                        commonSetting.UpdateFromXML(xml.ToString());
                    }
                    finally
                    {
                        form.Freeze(false);
                        // The four COM wrappers are released even when building or applying the
                        // XML fails.
                        Memory.ReleaseComObject(commonSetting, matrix, matrixItem, items);
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.RegisterError(e.Message, true, e);
            }
        }

        /// <summary>
        /// Returns one Cells element for a row. Columns outside the three groups (except RowNo) get
        /// only a font colour. Columns in the groups also get an editable flag that depends only on
        /// that group's enabled argument. Being out of service greys the text but does not by
        /// itself change editability.
        /// </summary>
        private static XElement GetControlledCells(Form form, bool rowIsOutOfService, bool timabasedEnabled, bool meterBasedEnabled, bool excludingEnabled)
        {
            #region temp

            var timeBasedControls = new List<string>
            {
                Controls.ServicedMis.Columns.RequiredDate,
                Controls.ServicedMis.Columns.RequiredTime,
                Controls.ServicedMis.Columns.CurrentTriggerDate,
                Controls.ServicedMis.Columns.CurrentTriggerTime,
                Controls.ServicedMis.Columns.LastTriggerDate,
                Controls.ServicedMis.Columns.LastTriggerTime,
                Controls.ServicedMis.Columns.LastServiceEndDate,
                Controls.ServicedMis.Columns.LastServiceEndTime,
                Controls.ServicedMis.Columns.PerformEvery,
                Controls.ServicedMis.Columns.PerformEveryType,
                Controls.ServicedMis.Columns.FrequencyWarning,
                Controls.ServicedMis.Columns.FrequencyWarningType
            };

            var meterBasedControls = new List<string>
            {
                Controls.ServicedMis.Columns.StartingValue,
                Controls.ServicedMis.Columns.RequiredMeterValue,
                Controls.ServicedMis.Columns.CurrentTriggerValue,
                Controls.ServicedMis.Columns.MeterInterval,
                Controls.ServicedMis.Columns.MeterWarning,
                Controls.ServicedMis.Columns.LastTriggerValue,
                Controls.ServicedMis.Columns.MeterReadingDocNum,
                Controls.ServicedMis.Columns.LastServiceEndValue,
                Controls.ServicedMis.Columns.LastServiceEndMeterReadingDocNum
            };

            var controls = new List<string>
            {
                Controls.ServicedMis.Columns.Excluding
            };

            #endregion temp

            var allControls = timeBasedControls.Concat(meterBasedControls).Concat(controls);

            var xControls = new XElement("Cells");

            // Column name to index lookups come from a per-form resource keyed by form.UniqueID
            // and the matrix id. It is built once on first use and then reused for later rows and
            // calls on the same form.
            dynamic oResource = FormDataHolder.GetResource(form.UniqueID, Controls.ServicedMis.Matrix);
            if (oResource == null)
            {
                SetMatrixColumnIndexes(form, Controls.ServicedMis.Matrix, Controls.ServicedMis.Matrix);
                oResource = FormDataHolder.GetResource(form.UniqueID, Controls.ServicedMis.Matrix);
            }

            var fontColor = rowIsOutOfService ? 0x00C8C8C8 : 0x00000000; //read only - grey when out of service, black when in service

            // Covers every column not explicitly controlled below, so their text colour also
            // follows the row's service state.
            foreach (string col in oResource.GetColumNames())
            {
                if (col != "RowNo" && !allControls.Contains(col))
                {
                    xControls.Add(new XElement("Cell",
                        new XAttribute("colNum", oResource.GetColumnIndex(col)),
                        new XAttribute("fontColor", fontColor)
                    ));
                }
            }

            fontColor = timabasedEnabled && !rowIsOutOfService ? 0x00000000 : 0x00C8C8C8; //black if allowed, grey when not allowed
            foreach (string tbCol in timeBasedControls)
            {
                xControls.Add(new XElement("Cell",
                    new XAttribute("colNum", oResource.GetColumnIndex(tbCol)),
                    new XAttribute("editable", timabasedEnabled),
                    new XAttribute("fontColor", fontColor)
                ));
            }

            fontColor = meterBasedEnabled && !rowIsOutOfService ? 0x00000000 : 0x00C8C8C8; //black if allowed, grey when not allowed
            foreach (string mbCol in meterBasedControls)
            {
                xControls.Add(new XElement("Cell",
                    new XAttribute("colNum", oResource.GetColumnIndex(mbCol)),
                    new XAttribute("editable", meterBasedEnabled),
                    new XAttribute("fontColor", fontColor)
                ));
            }

            fontColor = excludingEnabled && !rowIsOutOfService ? 0x00000000 : 0x00C8C8C8; //black if allowed, grey when not allowed
            foreach (string col in controls)
            {
                xControls.Add(new XElement("Cell",
                    new XAttribute("colNum", oResource.GetColumnIndex(col)),
                    new XAttribute("editable", excludingEnabled),
                    new XAttribute("fontColor", fontColor)
                ));
            }

            return xControls;
        }

        /// <summary>
        /// Wraps the matrix object in a FormTools.MatrixColumns and stores it with FormDataHolder
        /// under the form's UniqueID and resourceName. GetControlledCells passes the matrix id as
        /// resourceName and reads the resource back under that key.
        /// </summary>
        private static void SetMatrixColumnIndexes(Form form, string matrixId, string resourceName)
        {
            var items = form.Items;
            var item = items.Item(matrixId);
            dynamic oItem = item.Specific;

            try
            {
                var obj = new API.UI.Tools.FormTools.MatrixColumns(oItem);
                FormDataHolder.SetResource(form.UniqueID, resourceName, obj);
            }
            finally
            {
                // The matrix object and its item wrappers are released after the MatrixColumns
                // object is built and stored.
                Memory.ReleaseComObject(oItem, item, items);
            }
        }

        #region duration calc

        /// <summary>
        /// Adds the amount to the default DateTime (1 January of year 1) and returns the difference
        /// in minutes. Days give periodValue × 1440. Months and years depend on that fixed base
        /// date: 1 month is 31 days (44640 minutes), 2 months is 59 days (84960), and 1 year is 365
        /// days (525600). An enum value not listed returns 0.
        /// </summary>
        internal static double GetPeriodLength(int periodValue, PerformEveryType periodType)
        {
            var dtStart = new DateTime();
            var dtPeriod = dtStart;
            switch (periodType)
            {
                case PerformEveryType.Minutes:
                    // A negative periodValue would move before the earliest DateTime, and
                    // DateTime's Add methods throw ArgumentOutOfRangeException in that case.
                    // Values past the latest DateTime throw the same way.
                    dtPeriod = dtStart.AddMinutes(periodValue);
                    break;
                case PerformEveryType.Hours:
                    dtPeriod = dtStart.AddHours(periodValue);
                    break;
                case PerformEveryType.Days:
                    dtPeriod = dtStart.AddDays(periodValue);
                    break;
                case PerformEveryType.Months:
                    dtPeriod = dtStart.AddMonths(periodValue);
                    break;
                case PerformEveryType.Years:
                    dtPeriod = dtStart.AddYears(periodValue);
                    break;
            }

            var timespan = dtPeriod.Subtract(dtStart);
            double dblResult = timespan.TotalMinutes;

            return dblResult;
        }

        /// <summary>
        /// Same calculation as the PerformEveryType overload, for FrequencyWarningType. Periods and
        /// warnings therefore measure months and years from the same base date, so their minute
        /// values can be compared directly.
        /// </summary>
        internal static double GetPeriodLength(int periodValue, FrequencyWarningType periodType)
        {
            var dtStart = new DateTime();
            var dtPeriod = dtStart;
            switch (periodType)
            {
                case FrequencyWarningType.Minutes:
                    dtPeriod = dtStart.AddMinutes(periodValue);
                    break;
                case FrequencyWarningType.Hours:
                    dtPeriod = dtStart.AddHours(periodValue);
                    break;
                case FrequencyWarningType.Days:
                    dtPeriod = dtStart.AddDays(periodValue);
                    break;
                case FrequencyWarningType.Months:
                    dtPeriod = dtStart.AddMonths(periodValue);
                    break;
                case FrequencyWarningType.Years:
                    dtPeriod = dtStart.AddYears(periodValue);
                    break;
            }

            // TotalMinutes is a double, but every supported unit gives a whole number of minutes,
            // since all offsets are whole minutes or calendar steps.
            var timespan = dtPeriod.Subtract(dtStart);
            double dblResult = timespan.TotalMinutes;

            return dblResult;
        }

        #endregion duration calc
        #endregion Methods
    }
}
