/*
 * Turns due preventive-maintenance schedule lines into maintenance orders, keeps schedule lines in
 * step with those orders, and builds child orders from a parent order's route lines. On the
 * scheduled path, GetServicedMILines groups due lines by schedule code.
 * CreateScheduledMaintenanceOrders then loads each schedule, builds a MaintenanceOrderData per
 * line, saves it through CreateMaintenanceOrder, writes the last-trigger and next-due values back
 * onto the line, and updates each schedule once. UpdateServicedMILinesInPMSchedule later resets
 * Variable lines from the finished or closed order. The route path reports into the static Result
 * and stops at the first failure through the static GlobalCreationError, so callers reset that
 * flag between runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading;
using CylaLia.ProcessForce.API.Core.Factory;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    /// <summary>
    /// Holds only static members. The two static properties below are shared by every caller of the
    /// route-order methods, so one run sees another's errors unless GlobalCreationError is set back
    /// to false first.
    /// </summary>
    internal class MaintenanceOrderGenerator
    {
        /// <summary>
        /// Backing flag for GlobalCreationError. CreateLineMaintenanceOrder sets it on its first
        /// failure, and CreateLineMaintenanceOrders reads it to stop creating further child orders.
        /// </summary>
        private static bool _globalCreationError;
        /// <summary>
        /// Reads return the flag as stored. Setting it to false also empties Result.Errors, so
        /// resetting the flag is how a new route-order run starts with a clean error list. Setting
        /// it to true leaves the collected errors in place.
        /// </summary>
        internal static bool GlobalCreationError
        {
            get { return _globalCreationError; }
            set
            {
                _globalCreationError = value;
                if (!_globalCreationError)
                {
                    // Goes through the Result property rather than the field, so a Result is
                    // created first if none exists yet.
                    Result.Errors.Clear();
                }
            }
        }

        /// <summary>
        /// Backing field for Result, created lazily so that reads never see null.
        /// </summary>
        private static Result _result;
        /// <summary>
        /// The getter creates an empty Result on first use. Assigning null leaves the field null
        /// until the next read creates a fresh one. The route-order methods add their errors here,
        /// while the scheduled methods return their own local Result objects.
        /// </summary>
        internal static Result Result
        {
            get
            {
                if (_result == null)
                    _result = new Result();
                return _result;
            }
            set
            {
                if (_result == null)
                    _result = new Result();
                _result = value;
            }
        }

        /// <summary>
        /// Runs the scheduled path in template mode, with manualTrigger false and
        /// createOnlyTemplates true. Orders are built and returned through createdTemplates but
        /// never saved, so no schedule line is changed. Any exception from the inner call becomes
        /// one translated error instead of propagating.
        /// </summary>
        internal static Result CreateScheduledMaintenanceOrderTemplates(string Token, bool timeBased, bool meterBased, DateTime companyDateTime, string pmScheduleCode, out List<IMaintenanceOrder> createdTemplates)
        {
            try
            {
                // Assigned before the call so the out parameter is definitely set on the catch
                // path as well.
                createdTemplates = null;
                Result result = new Result();
                try
                {
                    // Each entry of the inner Result's Errors is re-added to the Result this
                    // method returns.
                    foreach (var error in CreateScheduledMaintenanceOrders(Token, timeBased, meterBased, companyDateTime, pmScheduleCode, false, out createdTemplates, true).Errors)
                    {
                        result.Add(error);
                    }
                }
                catch (Exception ex)
                {
                    // The exception message is folded into one translated error, so the caller
                    // receives a Result rather than an exception.
                    result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_MaintenanceOrder_ErrorCreatingMOs", ex.Message)));
                }

                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the same scheduled path, but saves each order (createOnlyTemplates false) and
        /// passes manualTrigger through to the due-lines query. The template list is discarded, and
        /// exceptions from the inner call are turned into one translated error.
        /// </summary>
        internal static Result GenerateScheduledMaintainanceOrders(string Token, bool timeBased, bool meterBased, DateTime companyDateTime, string pmScheduleCode, bool manualTrigger)
        {
            try
            {
                Result result = new Result();
                try
                {
                    // The discard receives the always-empty template list, because nothing is
                    // collected when orders are saved.
                    foreach (var error in CreateScheduledMaintenanceOrders(Token, timeBased, meterBased, companyDateTime, pmScheduleCode, manualTrigger, out var _, false).Errors)
                    {
                        result.Add(error);
                    }
                }
                catch (Exception ex)
                {
                    result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_MaintenanceOrder_ErrorCreatingMOs", ex.Message)));
                }

                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds one maintenance order from maintenanceOrderData. In template mode it returns the
        /// unsaved order. Otherwise it saves the order and, only on success, writes the new
        /// DocEntry and DocNum back into maintenanceOrderData. It returns null when Add reports a
        /// nonzero code, and exceptions from the factory or Add propagate to the caller.
        /// </summary>
        internal static MaintenanceOrder.MaintenanceOrder CreateMaintenanceOrder(string Token, MaintenanceOrdersData.MaintenanceOrderData maintenanceOrderData, bool createOnlyTemplate = false)
        {
            try
            {
                // Cast to the concrete class because FieldDictionary, used for the header writes
                // below, is reached through it.
                MaintenanceOrder.MaintenanceOrder maintenanceOrder = UdoFactoryClass.CreateDocument(Token, ObjectTypes.MaintenanceOrder) as MaintenanceOrder.MaintenanceOrder;
                // The template code is set before the field copies, so the explicit values below
                // are written after it.
                maintenanceOrder.U_TemplateMO = maintenanceOrderData.MaintenanceOrderTemplate;

                // hf is the header field map keyed by field name. Most values go through
                // SetValueWithoutValidation, while duration and hours per day use the typed
                // properties.
                FieldDictionary hf = maintenanceOrder.FieldDictionary;
                hf["U_MICode"].SetValueWithoutValidation(maintenanceOrderData.MICode);
                hf["U_MIName"].SetValueWithoutValidation(maintenanceOrderData.MIName);
                hf["U_MIClassCode"].SetValueWithoutValidation(maintenanceOrderData.MIClassCode);
                hf["U_MICategoryCode"].SetValueWithoutValidation(maintenanceOrderData.MICategoryCode);
                hf["U_MOType"].SetValueWithoutValidation(maintenanceOrderData.MaintenanceOrderType);
                hf["U_MOStatus"].SetValueWithoutValidation(maintenanceOrderData.MaintenanceOrderStatus);
                hf["U_MOPriority"].SetValueWithoutValidation(maintenanceOrderData.MaintenanceOrderPriority);
                hf["U_MOClassCode"].SetValueWithoutValidation(maintenanceOrderData.MOClassCode);
                hf["U_MOCategoryCode"].SetValueWithoutValidation(maintenanceOrderData.MOCategoryCode);
                maintenanceOrder.U_Duration = maintenanceOrderData.MODuration;
                maintenanceOrder.U_HoursPerDay = maintenanceOrderData.HoursPerDay;
                hf["U_AssignedTo"].SetValueWithoutValidation(maintenanceOrderData.AssignedTo);
                hf["U_CreatedBy"].SetValueWithoutValidation(maintenanceOrderData.CreatedBy);
                hf["U_PMSchedule"].SetValueWithoutValidation(maintenanceOrderData.PMSchedule);
                hf["U_PmSchType"].SetValueWithoutValidation(maintenanceOrderData.PmSchType);
                hf["U_PmSchLineId"].SetValueWithoutValidation(maintenanceOrderData.PmSchLineId);
                hf["U_PmSchRequiredDate"].SetValueWithoutValidation(maintenanceOrderData.PmSchRequiredDate);
                hf["U_PmSchRequiredTime"].SetValueWithoutValidation(maintenanceOrderData.PmSchRequiredTime);
                hf["U_PmSchTriggerDate"].SetValueWithoutValidation(maintenanceOrderData.PmSchTriggerDate);
                hf["U_PmSchTriggerTime"].SetValueWithoutValidation(maintenanceOrderData.PmSchTriggerTime);
                hf["U_PmSchRequiredValue"].SetValueWithoutValidation(maintenanceOrderData.PmSchRequiredValue);
                hf["U_PmSchTriggerValue"].SetValueWithoutValidation(maintenanceOrderData.PmSchTriggerValue);
                hf["U_PmSchEMType"].SetValueWithoutValidation(maintenanceOrderData.PmSchEMType);
                hf["U_PmSchMeterUnit"].SetValueWithoutValidation(maintenanceOrderData.PmSchMeterUnit);
                // The data object holds these flags as bool, and the order stores them as
                // YesNoType.
                hf["U_PmSchTimeBased"].SetValueWithoutValidation(maintenanceOrderData.PmSchTimeBased ? YesNoType.Yes : YesNoType.No);
                hf["U_PmSchMeterBased"].SetValueWithoutValidation(maintenanceOrderData.PmSchMeterBased ? YesNoType.Yes : YesNoType.No);
                hf["U_PmSchExclude"].SetValueWithoutValidation(maintenanceOrderData.PmSchExclude ? YesNoType.Yes : YesNoType.No);
                hf["U_PmSchTriggeredBy"].SetValueWithoutValidation(maintenanceOrderData.PmSchTriggeredBy);
                // The start date and time depend on the trigger. A TimeBased order starts at the
                // line's required date and time. MeterBased, TimeAndMeterBased, ManuallyForced and
                // None orders all start at the company date and time handed to the generator.
                hf["U_SchStartDate"].SetValueWithoutValidation(maintenanceOrderData.PmSchTriggeredBy == PMTriggeredBy.TimeBased ? maintenanceOrderData.PmSchRequiredDate : maintenanceOrderData.CompanyDate);
                hf["U_SchStartTime"].SetValueWithoutValidation(maintenanceOrderData.PmSchTriggeredBy == PMTriggeredBy.TimeBased ? maintenanceOrderData.PmSchRequiredTime : maintenanceOrderData.CompanyTime);

                // Template mode returns before Add. MODocEntry therefore stays at its default, and
                // the caller skips updating the schedule line.
                if (createOnlyTemplate)
                    return maintenanceOrder;

                // Add returns 0 on success. Any other code makes this method return null instead
                // of throwing.
                if (maintenanceOrder.Add() == 0)
                {
                    // The caller reads MODocEntry back after this call to decide whether to update
                    // the schedule line and to report the created DocNum.
                    maintenanceOrderData.MODocEntry = maintenanceOrder.DB_DocEntry;
                    maintenanceOrderData.MODocNum = maintenanceOrder.DocNum;
                    return maintenanceOrder;
                }

                return null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Main scheduled loop. It first queries due lines grouped by schedule code, then loads
        /// each schedule once and walks its lines. For each line it builds order data, creates the
        /// order, and on success advances the line's last-trigger and next-due values. It then
        /// updates the schedule once if any line changed. Failures on one schedule or line are
        /// recorded and that item is skipped, so the rest still run.
        /// </summary>
        internal static Result CreateScheduledMaintenanceOrders(string token, bool timeBased, bool meterBased, DateTime companyDateTime, string pmScheduleCode, bool manualTrigger, out List<IMaintenanceOrder> createdTemplates, bool createOnlyTemplates = false)
        {
            try
            {
                // Created even when nothing is due, so callers always get a list back.
                createdTemplates = new List<IMaintenanceOrder>();
                // This local deliberately shadows the static Result property. Every error in this
                // method goes into the returned object, not into the shared one.
                var Result = new Result();
                string itemsSQL = "";
                // Each tuple holds the LineId, the trigger meter value, the meter reading
                // DocEntry, triggered-by-time and triggered-by-meter, in that order. itemsSQL
                // returns the query text, which is used in the warning below.
                Dictionary<string, List<Tuple<int, double, int, bool, bool>>> servicedMILiness = GetServicedMILines(token, timeBased, meterBased, companyDateTime, pmScheduleCode, manualTrigger, out itemsSQL);
                // With no due lines, two warnings are recorded: one that no orders were created,
                // and one carrying the query text with error code 1. The loop below then runs zero
                // times.
                if (servicedMILiness.Count == 0)
                {
                    SaveError(Result, new Exception(Translation.GetTranslatedMessage("CT_PF_MaintenanceOrderGeneratorMosNotCreated")), true);
                    SaveError(Result, new Exception(Translation.GetTranslatedMessage("CT_PF_MaintenanceOrderGeneratorItemsNotFound", itemsSQL)), true, 1);
                }

                foreach (KeyValuePair<string, List<Tuple<int, double, int, bool, bool>>> servicedMILines in servicedMILiness)
                {
                    bool miUpdated = false;
                    string miCode = servicedMILines.Key;
                    List<Tuple<int, double, int, bool, bool>> lineIds = servicedMILines.Value;
                    // A fresh schedule document is made for each schedule code, so each schedule's
                    // lines share one loaded object and one Update.
                    ISchedule schedule = UdoFactoryClass.CreateDocument(token, ObjectTypes.PMSchedule);
                    // A nonzero GetByKey result means the schedule did not load. An error is
                    // recorded and all of that schedule's due lines are skipped.
                    if (schedule.GetByKey(miCode) != 0)
                    {
                        SaveError(Result, new Exception(Translation.GetTranslatedMessage("CT_PF_MaintenanceOrderGeneratorErrorByGettingSchedule", miCode)));
                        continue;
                    }
                    // The order is forced only when both the header's manual-trigger flag and its
                    // skip-rules flag are Yes. In that case every line of the schedule gets
                    // ManuallyForced below.
                    bool skipRules = schedule.U_ManualTrigger == YesNoType.Yes && schedule.U_SkipRules == YesNoType.Yes;
                    foreach (Tuple<int, double, int, bool, bool> tp in lineIds)
                    {
                        int lineId = tp.Item1;
                        double triggerValue = tp.Item2;
                        int meterReadingEntryID = tp.Item3;
                        bool triggeredByTime = tp.Item4;
                        bool triggeredByMeter = tp.Item5;
                        // Matched on LineId, the row id returned by the query. A missing line is
                        // recorded and skipped.
                        IServicedMI servicedMI = schedule.ServicedMIs.Where(x => x.LineId == lineId).FirstOrDefault();
                        if (servicedMI == null)
                        {
                            SaveError(Result, new Exception(Translation.GetTranslatedMessage("CT_PF_MaintenanceOrderGeneratorErrorByGettingServicedMILine", lineId)));
                            continue;
                        }
                        // An order cannot be made without a template, so a line with a blank
                        // template code is reported and skipped.
                        if (string.IsNullOrWhiteSpace(servicedMI.U_MOTemplate))
                        {
                            SaveError(Result, new Exception(Translation.GetTranslatedMessage("CT_PF_ServicedMi_TemplateMOIsNotDefinedError", servicedMI.U_MICode)));
                            continue;
                        }

                        // Excluding requires all three flags to be Yes. For example, a line that
                        // is time-based and meter-based but has U_Extluding No is not excluding.
                        bool excluding = servicedMI.U_TimeBased == YesNoType.Yes && servicedMI.U_MeterBased == YesNoType.Yes && servicedMI.U_Extluding == YesNoType.Yes;

                        MaintenanceOrdersData.MaintenanceOrderData maintenanceOrderData = new MaintenanceOrdersData.MaintenanceOrderData();
                        // CompanyDate keeps only the date part, while CompanyTime keeps the full
                        // value for the time fields.
                        maintenanceOrderData.CompanyDate = companyDateTime.Date;
                        maintenanceOrderData.CompanyTime = companyDateTime;
                        maintenanceOrderData.MaintenanceOrderTemplate = servicedMI.U_MOTemplate;
                        maintenanceOrderData.MICode = servicedMI.U_MICode;
                        maintenanceOrderData.MIName = servicedMI.U_Description;
                        maintenanceOrderData.MIClassCode = servicedMI.U_MIClassCode;
                        maintenanceOrderData.MICategoryCode = servicedMI.U_MICategoryCode;
                        maintenanceOrderData.MaintenanceOrderType = servicedMI.U_MOType;
                        maintenanceOrderData.MaintenanceOrderStatus = servicedMI.U_MOStatus;
                        maintenanceOrderData.MaintenanceOrderPriority = servicedMI.U_MOPriority;
                        maintenanceOrderData.MOClassCode = servicedMI.U_MOClassCode;
                        maintenanceOrderData.MOCategoryCode = servicedMI.U_MOCategoryCode;
                        maintenanceOrderData.MODuration = servicedMI.U_MODuration;
                        maintenanceOrderData.HoursPerDay = servicedMI.U_HoursPerDay;
                        maintenanceOrderData.AssignedTo = servicedMI.U_AssignedTo;
                        // The order records the schedule's Code, and PmSchLineId records the
                        // line's U_LineNum rather than its LineId.
                        maintenanceOrderData.PMSchedule = servicedMI.Code;
                        maintenanceOrderData.PmSchType = servicedMI.U_PMType;
                        maintenanceOrderData.PmSchLineId = servicedMI.U_LineNum;
                        maintenanceOrderData.PmSchEMType = servicedMI.U_EMType;
                        maintenanceOrderData.PmSchMeterUnit = servicedMI.U_MeterUnit;
                        maintenanceOrderData.PmSchTimeBased = servicedMI.U_TimeBased == YesNoType.Yes;
                        maintenanceOrderData.PmSchMeterBased = servicedMI.U_MeterBased == YesNoType.Yes;
                        maintenanceOrderData.PmSchExclude = excluding;
                        // Forced wins. Otherwise both flags give TimeAndMeterBased, one flag gives
                        // that kind, and neither gives None.
                        maintenanceOrderData.PmSchTriggeredBy = skipRules ? PMTriggeredBy.ManuallyForced
                            : (triggeredByTime ? (triggeredByMeter ? PMTriggeredBy.TimeAndMeterBased : PMTriggeredBy.TimeBased)
                            : (triggeredByMeter ? PMTriggeredBy.MeterBased : PMTriggeredBy.None));
                        maintenanceOrderData.MeterReadingDocEntry = meterReadingEntryID;
                        // The creator is always written as "0" on scheduled orders.
                        maintenanceOrderData.CreatedBy = "0";
                        // A TimeAndMeterBased trigger matches both blocks below, so its required
                        // and trigger date and value are set on the order.
                        bool isForcedOrExcluding = maintenanceOrderData.PmSchTriggeredBy == PMTriggeredBy.ManuallyForced
                                                    || excluding;
                        // Time fields are filled for time, both, forced and excluding triggers.
                        // For example, a plain MeterBased trigger skips this block and fills only
                        // the value block below, so its required date stays at its default.
                        if (isForcedOrExcluding || maintenanceOrderData.PmSchTriggeredBy == PMTriggeredBy.TimeBased || maintenanceOrderData.PmSchTriggeredBy == PMTriggeredBy.TimeAndMeterBased)
                        {
                            maintenanceOrderData.PmSchRequiredDate = servicedMI.U_RequiredDate;
                            maintenanceOrderData.PmSchRequiredTime = servicedMI.U_RequiredTime;
                            maintenanceOrderData.PmSchTriggerDate = maintenanceOrderData.CompanyDate;
                            maintenanceOrderData.PmSchTriggerTime = maintenanceOrderData.CompanyTime;
                        }
                        // Meter values are filled for meter, both, forced and excluding triggers.
                        // The trigger value is the query's MeterValue, and the required value
                        // comes from the line.
                        if (isForcedOrExcluding || maintenanceOrderData.PmSchTriggeredBy == PMTriggeredBy.MeterBased || maintenanceOrderData.PmSchTriggeredBy == PMTriggeredBy.TimeAndMeterBased)
                        {
                            maintenanceOrderData.PmSchRequiredValue = servicedMI.U_RequiredMeterValue;
                            maintenanceOrderData.PmSchTriggerValue = triggerValue;
                        }
                        try
                        {
                            // Exceptions from creating one order are caught below and reported, so
                            // the remaining lines of this and later schedules still run.
                            var result = CreateMaintenanceOrder(token, maintenanceOrderData, createOnlyTemplates);
                            bool createStatus = result != null;
                            // The non-short-circuit & evaluates both bools and gives the same
                            // result as && here. Only template mode collects the built orders.
                            if (createOnlyTemplates & createStatus)
                                createdTemplates.Add(result);
                            // MODocEntry is above zero only after a successful save. Template mode
                            // therefore never changes schedule lines or reports a created order.
                            if (createStatus && maintenanceOrderData.MODocEntry > 0)
                            {
                                // U_TriggeredBy and U_LastMODocEntry are what
                                // UpdateServicedMILinesInPMSchedule later uses to find this line
                                // and recover how it was triggered.
                                servicedMI.U_TriggeredBy = maintenanceOrderData.PmSchTriggeredBy;
                                servicedMI.U_LastMODocEntry = maintenanceOrderData.MODocEntry;
                                // Time values advance only on time-based lines reached by a time
                                // trigger or by excluding. The argument to
                                // CalculateTriggerAndRequredDate is true when only excluding
                                // brought the code here.
                                if ((triggeredByTime || excluding) && servicedMI.U_TimeBased == YesNoType.Yes)
                                {
                                    servicedMI.U_LastTriggerDate = maintenanceOrderData.PmSchTriggerDate;
                                    servicedMI.U_LastTriggerTime = maintenanceOrderData.PmSchTriggerTime;
                                    switch (servicedMI.U_PMType)
                                    {
                                        case PMScheduleType.Fixed:
                                        case PMScheduleType.Duplicate:
                                            {
                                                // Fixed and Duplicate lines count the trigger moment
                                                // as the last service end and compute their next
                                                // dates immediately.
                                                servicedMI.U_LastServiceEndDate = servicedMI.U_LastTriggerDate;
                                                servicedMI.U_LastServiceEndTime = servicedMI.U_LastTriggerTime;
                                                servicedMI.CalculateTriggerAndRequredDate(!triggeredByTime);
                                                break;
                                            }
                                        case PMScheduleType.Variable:
                                            {
                                                // Variable lines clear the last service end to
                                                // MinValue. UpdateServicedMILinesInPMSchedule fills
                                                // it once this order is finished or closed.
                                                servicedMI.U_LastServiceEndDate = DateTime.MinValue.Date;
                                                servicedMI.U_LastServiceEndTime = DateTime.MinValue;
                                                break;
                                            }
                                    }
                                }
                                // Same rule for the meter side. The trigger value and meter
                                // reading entry are recorded, and only Fixed and Duplicate lines
                                // recompute their next required value at once.
                                if ((triggeredByMeter || excluding) && servicedMI.U_MeterBased == YesNoType.Yes)
                                {
                                    servicedMI.U_LastTriggerValue = maintenanceOrderData.PmSchTriggerValue;
                                    servicedMI.U_MeterReading = maintenanceOrderData.MeterReadingDocEntry;
                                    switch (servicedMI.U_PMType)
                                    {
                                        case PMScheduleType.Fixed:
                                        case PMScheduleType.Duplicate:
                                            {
                                                servicedMI.U_LastServiceEndValue = servicedMI.U_LastTriggerValue;
                                                servicedMI.U_LastServiceEndMeterReading = servicedMI.U_MeterReading;
                                                servicedMI.CalculateTriggerAndRequredMeterValue(!triggeredByMeter);
                                                break;
                                            }
                                        case PMScheduleType.Variable:
                                            {
                                                // Variable lines reset to zero and wait for the
                                                // current reading when the order finishes or closes.
                                                servicedMI.U_LastServiceEndValue = 0;
                                                servicedMI.U_LastServiceEndMeterReading = 0;
                                                break;
                                            }
                                    }
                                }
                                // Marks the schedule for a single Update after all of its lines
                                // are processed.
                                miUpdated = true;
                                // The success notice goes into the Result as an Error built with
                                // its third argument true, carrying the DocNum, schedule code and
                                // line code.
                                Result.Add(new Error(null, Translation.GetTranslatedMessage("CT_PF_MaintenanceOrderGeneratorMaintenanceOrderCreated", maintenanceOrderData.MODocNum, servicedMI.Code,
                                    servicedMI.U_LineCode), true));
                            }
                        }
                        catch (Exception ex)
                        {
                            // Failure text carries the template code, schedule code, line code and
                            // exception message. miUpdated is left unchanged for this line.
                            Result.Add(new Error(null, Translation.GetTranslatedMessage("CT_PF_MaintenanceOrderGeneratorMaintenanceOrderNotCreated", maintenanceOrderData.MaintenanceOrderTemplate, servicedMI.Code,
                                                            servicedMI.U_LineCode, ex.Message)));
                        }
                    }
                    // The schedule is saved once, after all its lines. If Update throws, the
                    // exception is recorded, and orders already added for those lines are not
                    // removed here.
                    if (miUpdated)
                    {
                        try
                        {
                            schedule.Update();
                        }
                        catch (Exception ex)
                        {
                            SaveError(Result, ex);
                        }
                    }
                }

                return Result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Called with a maintenance order's DocEntry. It finds schedule lines tied to that order
        /// and, for Variable lines whose last order is this one, sets the last service end from the
        /// order and recomputes the next due date or value. It returns an empty Result when no
        /// lines are found or the order fails to load.
        /// </summary>
        internal static Result UpdateServicedMILinesInPMSchedule(string token, int moDocEntry)
        {
            try
            {
                // Local Result, separate from the static Result property.
                var Result = new Result();

                string itemsSQL = "";
                Dictionary<string, List<int>> servicedMILiness = GetServicedMILiness(token, moDocEntry, out itemsSQL);
                IMaintenanceOrder mo = UdoFactoryClass.CreateDocument(token, ObjectTypes.MaintenanceOrder);
                // The order is loaded only when at least one line was found, because &&
                // short-circuits. A failed load skips all work without recording an error.
                if (servicedMILiness.Count > 0 && mo.GetByKey(moDocEntry.ToString()) == 0)
                {
                    foreach (KeyValuePair<string, List<int>> servicedMILines in servicedMILiness)
                    {
                        bool miUpdated = false;
                        string miCode = servicedMILines.Key;
                        List<int> lineIds = servicedMILines.Value;
                        // One schedule document per schedule code, updated once at the end if any
                        // of its lines changed.
                        ISchedule schedule = UdoFactoryClass.CreateDocument(token, ObjectTypes.PMSchedule);
                        if (schedule.GetByKey(miCode) != 0)
                        {
                            SaveError(Result, new Exception(Translation.GetTranslatedMessage("CT_PF_MaintenanceOrderGeneratorErrorByGettingSchedule", miCode)));
                            continue;
                        }

                        foreach (int lineId in lineIds)
                        {
                            IServicedMI servicedMI = schedule.ServicedMIs.Where(x => x.LineId == lineId).FirstOrDefault();
                            if (servicedMI == null)
                            {
                                SaveError(Result, new Exception(Translation.GetTranslatedMessage("CT_PF_MaintenanceOrderGeneratorErrorByGettingServicedMILine", lineId)));
                                continue;
                            }
                            try
                            {
                                bool excluding = servicedMI.U_TimeBased == YesNoType.Yes && servicedMI.U_MeterBased == YesNoType.Yes && servicedMI.U_Extluding == YesNoType.Yes;
                                // Only lines whose most recent order is this one are changed, so
                                // finishing an older order does not move the schedule.
                                if (servicedMI.U_LastMODocEntry > 0 && servicedMI.U_LastMODocEntry == moDocEntry)
                                {
                                    // The trigger kind is recovered from the stored U_TriggeredBy.
                                    // ManuallyForced and None set both flags false, so such a line
                                    // updates here only if it is excluding.
                                    bool triggeredByTime = servicedMI.U_TriggeredBy == PMTriggeredBy.TimeBased || servicedMI.U_TriggeredBy == PMTriggeredBy.TimeAndMeterBased;
                                    bool triggeredByMeter = servicedMI.U_TriggeredBy == PMTriggeredBy.MeterBased || servicedMI.U_TriggeredBy == PMTriggeredBy.TimeAndMeterBased;

                                    // Only Variable has a case. Fixed and Duplicate lines already
                                    // advanced when their order was created.
                                    switch (servicedMI.U_PMType)
                                    {
                                        case PMScheduleType.Variable:
                                            {
                                                if ((triggeredByTime || excluding) && servicedMI.U_TimeBased == YesNoType.Yes)
                                                {
                                                    DateTime lastServiceEndDate = DateTime.MinValue, lastServiceEndTime = DateTime.MinValue;
                                                    // A Finished order uses its finishing date and time,
                                                    // and a Closed order its closing date and time. Any
                                                    // other status leaves both at MinValue, which is
                                                    // still written and used in the recalculation.
                                                    switch (mo.U_MOStatus)
                                                    {
                                                        case MaintenanceOrderStatus.Finished:
                                                            {
                                                                lastServiceEndDate = mo.U_FinishingDate;
                                                                lastServiceEndTime = mo.U_FinishingTime;
                                                                break;
                                                            }
                                                        case MaintenanceOrderStatus.Closed:
                                                            {
                                                                lastServiceEndDate = mo.U_ClosingDate;
                                                                lastServiceEndTime = mo.U_ClosingTime;
                                                                break;
                                                            }
                                                    }
                                                    servicedMI.U_LastServiceEndDate = lastServiceEndDate;
                                                    servicedMI.U_LastServiceEndTime = lastServiceEndTime;
                                                    // Passes true when only excluding brought the code
                                                    // here, matching the argument used at creation time.
                                                    servicedMI.CalculateTriggerAndRequredDate(!triggeredByTime);
                                                    miUpdated = true;
                                                }
                                                if ((triggeredByMeter || excluding) && servicedMI.U_MeterBased == YesNoType.Yes)
                                                {
                                                    // Takes the item's current meter reading, or zero
                                                    // and entry "0" when the query returns nothing.
                                                    MeterReadingData lastReading = MaintenanceOrderGenerator.GetCurrentMeterReadingData(token, servicedMI.U_MICode, servicedMI.U_EMType);
                                                    servicedMI.U_LastServiceEndValue = lastReading.Reading;
                                                    // The default "0" parses to 0. Other non-numeric
                                                    // text throws, and the catch below records it.
                                                    servicedMI.U_LastServiceEndMeterReading = int.Parse(lastReading.ReadingDocEntry);
                                                    servicedMI.CalculateTriggerAndRequredMeterValue(!triggeredByMeter);
                                                    miUpdated = true;
                                                }
                                                break;
                                            }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // The line's error is recorded and the loop moves on. Lines
                                // already changed still cause the schedule Update below.
                                SaveError(Result, ex);

                                continue;
                            }
                        }
                        if (miUpdated)
                        {
                            try
                            {
                                schedule.Update();
                            }
                            catch (Exception ex)
                            {
                                SaveError(Result, ex);
                            }
                        }
                    }
                }

                return Result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the current reading and its document entry for an item and meter type from the
        /// first row of the query. It returns 0 and "0" when the recordset is null or empty.
        /// </summary>
        private static MeterReadingData GetCurrentMeterReadingData(string token, string miCode, string emType)
        {

            MeterReadingData inf = new MeterReadingData();
            inf.Reading = 0.0;
            inf.ReadingDocEntry = "0";
            // The using block disposes the recordset on every return path, including the early
            // returns.
            using (CTRecordset result = Query.PlantMaintenanceQueries.GetEMData(token, miCode, emType))
            {
                if (result == null)
                    return inf;
                if (result.RecordCount == 0)
                    return inf;
                inf.Reading = result.Fields.Item("Reading").Value;
                inf.ReadingDocEntry = result.Fields.Item("ReadingDocEntry").Value;
            }
            return inf;
        }

        /// <summary>
        /// Adds the exception's message as an Error with an optional numeric code. isWarning is
        /// passed as the Error's third argument.
        /// </summary>
        private static void SaveError(Result result, Exception ex, bool isWarning = false, int? error = null)
        {
            result.Add(new Error(error, ex.Message, isWarning));
        }

        /// <summary>
        /// Runs the due-lines query and groups its rows by schedule Code into lists of line tuples.
        /// The query text is returned through itemsSQLQuery. An empty dictionary is returned for a
        /// null or empty recordset.
        /// </summary>
        private static Dictionary<string, List<Tuple<int, double, int, bool, bool>>> GetServicedMILines(string token, bool getTimeBased, bool getMeterBased, DateTime companyDateTime, string pmScheduleCode, bool manualTrigger, out string itemsSQLQuery)
        {
            Dictionary<string, List<Tuple<int, double, int, bool, bool>>> result = new Dictionary<string, List<Tuple<int, double, int, bool, bool>>>();
            using (CTRecordset recordset = Query.PlantMaintenanceQueries.GetPMScheduleServicedMIs(token, getTimeBased, getMeterBased, companyDateTime, pmScheduleCode, manualTrigger, out itemsSQLQuery))
            {
                int recordCount = 0;
                // RecordCount is captured once inside the null check and then used as the loop
                // bound.
                if (recordset == null || (recordCount = recordset.RecordCount) == 0)
                    return result;
                for (int i = 0; i < recordCount; i++)
                {
                    string miCode = recordset.Fields.Item("Code").Value;
                    int lineId = recordset.Fields.Item("LineId").Value;
                    double triggerValue = recordset.Fields.Item("MeterValue").Value;
                    int meterReadindEntryID = 0;
                    // A MeterReading value that does not parse leaves the entry id at 0.
                    int.TryParse(recordset.Fields.Item("MeterReading").Value, out meterReadindEntryID);
                    // Any count above zero counts as triggered.
                    bool triggeredByTime = recordset.Fields.Item("TriggeredByTime").Value > 0;
                    bool triggeredByMeter = recordset.Fields.Item("TriggeredByMeter").Value > 0;
                    Tuple<int, double, int, bool, bool> lineInformation = Tuple.Create(lineId, triggerValue, meterReadindEntryID,
                        triggeredByTime, triggeredByMeter);
                    // The first row for a Code creates its list, and later rows append to it. For
                    // example, rows (S1,1), (S1,2), (S2,1) give S1→[1,2] and S2→[1].
                    if (!result.ContainsKey(miCode))
                    {
                        result.Add(miCode, new List<Tuple<int, double, int, bool, bool>> { lineInformation });
                    }
                    else
                    {
                        result[miCode].Add(lineInformation);
                    }
                    // MoveNext is called each pass, so row i is read on pass i.
                    recordset.MoveNext();
                }
            }

            return result;
        }

        /// <summary>
        /// Same grouping as GetServicedMILines, but for the lines linked to one order. It keeps
        /// only Code and LineId.
        /// </summary>
        private static Dictionary<string, List<int>> GetServicedMILiness(string token, int moDocEntry, out string itemsSQLQuery)
        {
            Dictionary<string, List<int>> result = new Dictionary<string, List<int>>();
            using (CTRecordset recordset = Query.PlantMaintenanceQueries.GetPMScheduleServicedMIs(token, moDocEntry, out itemsSQLQuery))
            {
                int recordCount = 0;
                if (recordset == null || (recordCount = recordset.RecordCount) == 0)
                    return result;
                for (int i = 0; i < recordCount; i++)
                {
                    string miCode = recordset.Fields.Item("Code").Value;
                    int lineId = recordset.Fields.Item("LineId").Value;
                    if (!result.ContainsKey(miCode))
                    {
                        result.Add(miCode, new List<int> { lineId });
                    }
                    else
                    {
                        result[miCode].Add(lineId);
                    }
                    recordset.MoveNext();
                }
            }

            return result;
        }


        /// <summary>
        /// Creates a child order for every route line with a non-blank code. Nothing is done if
        /// GlobalCreationError is already true or the parent is null. The flag is checked again
        /// before each line, so the first failure stops the rest, and callers set it to false
        /// beforehand, which also clears Result.
        /// </summary>
        internal static void CreateLineMaintenanceOrders(string token, IMaintenanceOrder parentMaintenanceOrder)
        {
            try
            {
                if (GlobalCreationError || parentMaintenanceOrder == null)
                    return;

                // The filter is evaluated lazily while looping over the parent's route lines.
                foreach (IRouteMaintenanceOrder parentRouteMaintenanceOrder in parentMaintenanceOrder.RouteMaintenanceOrders.Where(x => !string.IsNullOrWhiteSpace(x.U_Code)))
                {
                    if (!GlobalCreationError)
                        CreateLineMaintenanceOrder(token, parentMaintenanceOrder, parentRouteMaintenanceOrder);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds, fills and saves one child order from a route line, then records the child's
        /// DocEntry and DocNum on that line. Problems are reported in the static Result and set
        /// GlobalCreationError rather than thrown.
        /// </summary>
        internal static void CreateLineMaintenanceOrder(string token, IMaintenanceOrder parentMaintenanceOrder, IRouteMaintenanceOrder parentRouteMaintenanceOrder)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(parentRouteMaintenanceOrder.U_Code))
                    return;

                try
                {
                    IMaintenanceOrder childMOTemplate = UdoFactoryClass.CreateDocument(token, ObjectTypes.MaintenanceOrder);
                    // The route line's code is the child's template.
                    childMOTemplate.U_TemplateMO = parentRouteMaintenanceOrder.U_Code;

                    // Copies the header fields and the task, checklist, material and tool rows
                    // belonging to this route line number.
                    FillMaintenanceOrderDataFromRouteMaintenanceOrderTemplate(childMOTemplate, parentMaintenanceOrder, parentRouteMaintenanceOrder.U_LineNum);

                    // The parent's DocEntry is stored on the child as U_SourceMO and passed with
                    // the child's numbers to UpdateLineDocumentNumber.
                    int currentMoDocEntryNumber = parentMaintenanceOrder.DB_DocEntry;

                    childMOTemplate.U_SourceMO = currentMoDocEntryNumber.ToString();
                    // Set after the fill, so every child starts as a work request whatever the
                    // route line holds.
                    childMOTemplate.U_MOStatus = MaintenanceOrderStatus.WorkRequest;

                    ((MaintenanceOrder.MaintenanceOrder)childMOTemplate).SetDefaultSeries();
                    ((MaintenanceOrder.MaintenanceOrder)childMOTemplate).SetCreatedBy(true);
                    // A failed save that does not throw is recorded and stops the sibling lines,
                    // without writing the child's numbers onto the parent.
                    if (childMOTemplate.Add() != 0)
                    {
                        Result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_MaintenanceOrder_ErrorCreatingMOFromTemplate", parentRouteMaintenanceOrder.U_Code,
                            parentMaintenanceOrder.DocNum)));
                        GlobalCreationError = true;
                        return;
                    }

                    // Runs only after a successful save, so the route line gets the child's
                    // numbers only when the child exists.
                    parentRouteMaintenanceOrder.UpdateLineDocumentNumber(currentMoDocEntryNumber, childMOTemplate.DB_DocEntry, childMOTemplate.DocNum);
                }
                catch (Exception ex)
                {
                    // Exceptions are not rethrown. The message gains the exception text and the
                    // flag stops the remaining route lines.
                    string message = Translation.GetTranslatedMessage("CT_PF_MaintenanceOrder_ErrorCreatingMOFromTemplate", parentRouteMaintenanceOrder.U_Code,
                        parentMaintenanceOrder.DocNum);
                    Result.Add(new Error($"{message}: {ex.Message}"));
                    GlobalCreationError = true;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Copies one route line of the parent onto maintenanceOrder. It clears the order's tasks,
        /// checklists, materials and tools, then adds the parent's route rows whose main-order line
        /// number matches. If several route lines share the number, each pass clears and rewrites
        /// the rows, so the last one wins.
        /// </summary>
        internal static void FillMaintenanceOrderDataFromRouteMaintenanceOrderTemplate(IMaintenanceOrder maintenanceOrder, IMaintenanceOrder parentMaintenanceOrder, int routeMaintenanceOrderLineNum)
        {
            try
            {
                foreach (IRouteMaintenanceOrder parentRouteMaintenanceOrder in parentMaintenanceOrder.RouteMaintenanceOrders.Where(x => x.U_LineNum == routeMaintenanceOrderLineNum))
                {
                    // The material list code, name and class are taken from the first material
                    // with a non-blank code and written to the header after all rows are added.
                    string materialListCode = "",
                           materialListName = "",
                           materialListClass = "";
                    maintenanceOrder.U_TemplateMO = parentRouteMaintenanceOrder.U_Code;

                    // Header field map of the concrete class, the same map CreateMaintenanceOrder
                    // writes to.
                    FieldDictionary hf = ((MaintenanceOrder.MaintenanceOrder)maintenanceOrder).FieldDictionary;
                    hf["U_MICode"].SetValueWithoutValidation(parentRouteMaintenanceOrder.U_MICode);
                    hf["U_MIName"].SetValueWithoutValidation(parentRouteMaintenanceOrder.U_MIName);
                    hf["U_ProblemCode"].SetValueWithoutValidation(parentRouteMaintenanceOrder.U_ProblemCode);
                    hf["U_MIClassCode"].SetValueWithoutValidation(parentRouteMaintenanceOrder.U_MIClassCode);
                    hf["U_MICategoryCode"].SetValueWithoutValidation(parentRouteMaintenanceOrder.U_MICategoryCode);
                    hf["U_MODependent"].SetValueWithoutValidation(parentRouteMaintenanceOrder.U_MODependent);
                    hf["U_MIExclude"].SetValueWithoutValidation(parentRouteMaintenanceOrder.U_MIExclude);
                    hf["U_JobScope"].SetValueWithoutValidation(parentRouteMaintenanceOrder.U_JobScope);
                    hf["U_MOClassCode"].SetValueWithoutValidation(parentRouteMaintenanceOrder.U_MOClassCode);
                    hf["U_MOCategoryCode"].SetValueWithoutValidation(parentRouteMaintenanceOrder.U_MOCategoryCode);
                    hf["U_MOType"].SetValueWithoutValidation(parentRouteMaintenanceOrder.U_MOType);
                    maintenanceOrder.U_Duration = parentRouteMaintenanceOrder.U_Duration;
                    maintenanceOrder.U_HoursPerDay = parentRouteMaintenanceOrder.U_HoursPerDay;
                    hf["U_MOPriority"].SetValueWithoutValidation(parentRouteMaintenanceOrder.U_MOPriority);
                    hf["U_Warranty"].SetValueWithoutValidation(parentRouteMaintenanceOrder.U_Warranty);

                    int routeMaintenanceOrderLineNo = parentRouteMaintenanceOrder.U_LineNum;

                    #region DelCollection
                    // Rows are deleted from the last position down, so the remaining positions do
                    // not shift while deleting.
                    for (int i = maintenanceOrder.Tasks.Count - 1; i >= 0; i--)
                    {
                        maintenanceOrder.Tasks.DelRowAtPos(i);
                    }
                    for (int i = maintenanceOrder.Checklists.Count - 1; i >= 0; i--)
                    {
                        maintenanceOrder.Checklists.DelRowAtPos(i);
                    }
                    for (int i = maintenanceOrder.Materials.Count - 1; i >= 0; i--)
                    {
                        maintenanceOrder.Materials.DelRowAtPos(i);
                    }
                    for (int i = maintenanceOrder.Tools.Count - 1; i >= 0; i--)
                    {
                        maintenanceOrder.Tools.DelRowAtPos(i);
                    }
                    #endregion

                    #region AddCollectionsFromTemplate
                    // Tasks are matched to the route line by U_MainOrderLineNo.
                    foreach (MaintenanceOrder.IRouteTask parentTask in parentMaintenanceOrder.RouteTasks.Where(x => x.U_MainOrderLineNo == routeMaintenanceOrderLineNo))
                    {
                        // Fields are written to the row at Count - 1 and Add is called afterwards,
                        // the same pattern used below for materials and tools.
                        maintenanceOrder.Tasks.SetCurrentLine(maintenanceOrder.Tasks.Count - 1);

                        FieldDictionary hf_task = ((ChildBeans)maintenanceOrder.Tasks).FieldDictionary;
                        hf_task["U_Sequence"].SetValueWithoutValidation(parentTask.U_Sequence);
                        hf_task["U_TaskCode"].SetValueWithoutValidation(parentTask.U_TaskCode);
                        hf_task["U_TaskName"].SetValueWithoutValidation(parentTask.U_TaskName);
                        hf_task["U_Trade"].SetValueWithoutValidation(parentTask.U_Trade);
                        hf_task["U_EstimatedDuration"].SetValueWithoutValidation(parentTask.U_EstimatedDuration);
                        hf_task["U_PeopleRequired"].SetValueWithoutValidation(parentTask.U_PeopleRequired);
                        // The child's task line number is read before Add, so the checkpoints
                        // below are tied to the task row just filled.
                        int taskLineNum = maintenanceOrder.Tasks.U_LineNum;
                        int parentMaintenanceOrderRouteTaskLineNo = parentTask.U_LineNum;

                        maintenanceOrder.Tasks.Add();

                        #region Checklist
                        // Checkpoints are matched by the parent route task's line number, not by
                        // the main order line.
                        IEnumerable<MaintenanceOrder.IRouteChecklist> routeCheckps = parentMaintenanceOrder.RouteChecklists.Where(x => x.U_RouteTaskLineNum == parentMaintenanceOrderRouteTaskLineNo);

                        foreach (MaintenanceOrder.IRouteChecklist copyCheckpointData in routeCheckps)
                        {
                            // Each checkpoint is copied into a CheckpointData and handed to
                            // CreateChecklistFromCheckpointTemplate, linked to the child task
                            // through TaskLineNum.
                            CheckpointsData.CheckpointData dt = new CheckpointsData.CheckpointData();

                            dt.TaskLineNum = taskLineNum;
                            dt.Sequence = copyCheckpointData.U_Sequence;
                            dt.CheckCode = copyCheckpointData.U_CheckCode;
                            dt.CheckScope = copyCheckpointData.U_CheckScope;
                            dt.Type = copyCheckpointData.U_Type;
                            dt.RequiredEntry = copyCheckpointData.U_RequiredEntry;
                            dt.MeterType = copyCheckpointData.U_MeterType;
                            dt.MICode = copyCheckpointData.U_MICode;
                            dt.Aspect = copyCheckpointData.U_Aspect;
                            dt.AspectDescription = copyCheckpointData.U_AspectDescription;
                            dt.PointType = copyCheckpointData.U_PointType;
                            dt.PointTypeDescription = copyCheckpointData.U_PointTypeDescription;
                            dt.FollowUp = copyCheckpointData.U_FollowUp;
                            dt.SourceFollowUp = copyCheckpointData.U_SourceFollowUp;
                            dt.MemoFollowUp = copyCheckpointData.U_MemoFollowUp;
                            dt.Remarks = copyCheckpointData.U_Remarks;
                            dt.TemplateMO = copyCheckpointData.U_TemplateMO;
                            dt.MainOrderStatus = copyCheckpointData.U_MainOrderStatus;
                            dt.MainOrderPriority = copyCheckpointData.U_MainOrderPriority;

                            ((MaintenanceOrder.MaintenanceOrder)maintenanceOrder).CreateChecklistFromCheckpointTemplate(dt);
                        }
                        #endregion
                    }

                    // Materials for this route line are copied field by field into new rows.
                    foreach (MaintenanceOrder.IRouteMaterial parentMat in parentMaintenanceOrder.RouteMaterials.Where(x => x.U_MainOrderLineNo == routeMaintenanceOrderLineNo))
                    {
                        maintenanceOrder.Materials.SetCurrentLine(maintenanceOrder.Materials.Count - 1);

                        FieldDictionary hf_mat = ((ChildBeans)maintenanceOrder.Materials).FieldDictionary;
                        hf_mat["U_ItemCode"].SetValueWithoutValidation(parentMat.U_ItemCode);
                        hf_mat["U_RevisionCode"].SetValueWithoutValidation(parentMat.U_RevisionCode);
                        hf_mat["U_ItemName"].SetValueWithoutValidation(parentMat.U_ItemName);
                        hf_mat["U_MICode"].SetValueWithoutValidation(parentMat.U_MICode);
                        hf_mat["U_MIName"].SetValueWithoutValidation(parentMat.U_MIName);
                        hf_mat["U_SerialNo"].SetValueWithoutValidation(parentMat.U_SerialNo);
                        hf_mat["U_EquipmentCard"].SetValueWithoutValidation(parentMat.U_EquipmentCard);
                        hf_mat["U_Quantity"].SetValueWithoutValidation(parentMat.U_Quantity);
                        hf_mat["U_UoM"].SetValueWithoutValidation(parentMat.U_UoM);
                        hf_mat["U_WhsCode"].SetValueWithoutValidation(parentMat.U_WhsCode);
                        hf_mat["U_IssueType"].SetValueWithoutValidation(parentMat.U_IssueType);
                        hf_mat["U_Hours"].SetValueWithoutValidation(parentMat.U_Hours);
                        hf_mat["U_TotalHours"].SetValueWithoutValidation(parentMat.U_TotalHours);
                        hf_mat["U_Safety"].SetValueWithoutValidation(parentMat.U_Safety);

                        // The first non-blank code wins. For example, materials with codes "",
                        // "A", "B" give "A" and that row's name and class.
                        if (string.IsNullOrWhiteSpace(materialListCode))
                        {
                            materialListCode = parentMat.U_MaterialListCode;
                            materialListName = parentMat.U_MaterialListDesc;
                            materialListClass = parentMat.U_MaterialListClass;
                        }

                        maintenanceOrder.Materials.Add();
                    }

                    // Tools for this route line are copied like materials, plus the MO and
                    // Duration fields.
                    foreach (MaintenanceOrder.IRouteTool parentTool in parentMaintenanceOrder.RouteTools.Where(x => x.U_MainOrderLineNo == routeMaintenanceOrderLineNo))
                    {
                        maintenanceOrder.Tools.SetCurrentLine(maintenanceOrder.Tools.Count - 1);

                        FieldDictionary hf_tool = ((ChildBeans)maintenanceOrder.Tools).FieldDictionary;
                        hf_tool["U_ItemCode"].SetValueWithoutValidation(parentTool.U_ItemCode);
                        hf_tool["U_RevisionCode"].SetValueWithoutValidation(parentTool.U_RevisionCode);
                        hf_tool["U_ItemName"].SetValueWithoutValidation(parentTool.U_ItemName);
                        hf_tool["U_MICode"].SetValueWithoutValidation(parentTool.U_MICode);
                        hf_tool["U_MIName"].SetValueWithoutValidation(parentTool.U_MIName);
                        hf_tool["U_SerialNo"].SetValueWithoutValidation(parentTool.U_SerialNo);
                        hf_tool["U_EquipmentCard"].SetValueWithoutValidation(parentTool.U_EquipmentCard);
                        hf_tool["U_Description"].SetValueWithoutValidation(parentTool.U_Description);
                        hf_tool["U_Quantity"].SetValueWithoutValidation(parentTool.U_Quantity);
                        hf_tool["U_UoM"].SetValueWithoutValidation(parentTool.U_UoM);
                        hf_tool["U_WhsCode"].SetValueWithoutValidation(parentTool.U_WhsCode);
                        hf_tool["U_IssueType"].SetValueWithoutValidation(parentTool.U_IssueType);
                        hf_tool["U_Hours"].SetValueWithoutValidation(parentTool.U_Hours);
                        hf_tool["U_TotalHours"].SetValueWithoutValidation(parentTool.U_TotalHours);
                        hf_tool["U_MO"].SetValueWithoutValidation(parentTool.U_MO);
                        hf_tool["U_Duration"].SetValueWithoutValidation(parentTool.U_Duration);
                        hf_tool["U_Safety"].SetValueWithoutValidation(parentTool.U_Safety);

                        maintenanceOrder.Tools.Add();
                    }
                    #endregion
                    // Written after all rows are added. The values stay blank when no material had
                    // a list code.
                    hf["U_MaterialListCode"].SetValueWithoutValidation(materialListCode);
                    hf["U_MaterialListName"].SetValueWithoutValidation(materialListName);
                    hf["U_MaterialListClass"].SetValueWithoutValidation(materialListClass);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
