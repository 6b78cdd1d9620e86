/*
 * Keeps an inspection reading document in a user-defined object table and links it to a
 * maintenance order checklist line. Property changes go through ValueChanged to handlers that look
 * up the next document number, copy MES inspection point data, and pick a template maintenance
 * order from a findings table, a value-range table or aspect point limits. Before an add or update
 * the reading is checked against the rules for its checkpoint type, and a default series is given
 * when none is set. After a successful save, the reading's results are written into the matching
 * checklist line of the linked maintenance order, and that order is saved. CloseCheckPoint stamps
 * the reading, may create a follow-up maintenance order, and marks the reading closed; a static
 * helper shows, hides and locks form controls to match the reading's state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.UI;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries.PlantMaintenance;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.InspectionReading
{
    /// <summary>
    /// Field values live in the inherited FieldDictionary, and every public property below reads or
    /// writes the entry keyed by its own name.
    /// </summary>
    [RequireLicence(RequiredLicenceType.All)]
    internal class InspectionReading : UDOBean, IInspectionReading
    {
        /// <summary>
        /// Cache for GetMOTemplateFromAspectPoint. It is created on first use and reloaded only
        /// when the MI code or aspect point id differs from the pair it was loaded for.
        /// </summary>
        private AspectPointData aspectPointData;

        /// <summary>
        /// Sets up the base bean: the UDO code, table name and document type, empty child and
        /// dynamic-field dictionaries, and the ValueChanged hook that drives the change handlers
        /// below.
        /// </summary>
        public InspectionReading()
        {
            NewMechanism = true;

            DocumentType = UDOTypes.Document;

            ChildDictionary = new Dictionary<string, string>(1);

            UDOCode = "CT_PF_InspectionRead";
            TableName = "CT_PF_OIRD";

            List_DynamicFields = new Dictionary<string, string>(1);
            Childs = new Dictionary<string, ChildBeans>(1);

            ValueChanged += InspectionReading_ValueChanged;
        }


        private void InspectionReading_ValueChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // Any property name not listed here is ignored, so most edits trigger no extra work.
            switch (eventArgs.PropertyName)
            {
                case "Series": MeterReading_SeriesChanged(sender, eventArgs); break;
                case "U_MESIPCode": MeterReading_MESIPCodeChanged(sender, eventArgs); break;
                case "U_Value": MeterReading_ValueChanged(sender, eventArgs); break;
                case "U_ConfirmZero": MeterReading_ConfirmZeroChanged(sender, eventArgs); break;
            }
        }

        /// <summary>
        /// Reads NextNumber from the NNM1 row whose Series equals the new Series and stores it in
        /// DocNum, so the shown number follows the selected series.
        /// </summary>
        private void MeterReading_SeriesChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            var query = new QueryManager
            {
                SimpleTableName = "NNM1"
            };

            query.SetSimpleResultFields("NextNumber");
            query.SetSimpleWhereFields("Series");

            using (var rs = query.ExecuteSimpleParameters(Token, Series))
            {
                if (rs.RecordCount == 0)
                    DocNum = 0;

                DocNum = (int)rs.Fields.Item("NextNumber").Value;
            }
        }
        /// <summary>
        /// Each change of U_Value reruns the template lookup, because the value-range and aspect
        /// point sources both depend on the value.
        /// </summary>
        private void MeterReading_ValueChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            SetTemplateMaintenanceOrderProperties();
        }
        /// <summary>
        /// A zero value triggers the lookup only once it is confirmed. For example, U_Value 0 with
        /// U_ConfirmZero set to Yes reruns the lookup, while setting it back to No does nothing.
        /// </summary>
        private void MeterReading_ConfirmZeroChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            if (U_Value == 0 && U_ConfirmZero == YesNoType.Yes)
            {
                SetTemplateMaintenanceOrderProperties();
            }
        }
        /// <summary>
        /// An empty or whitespace MES code leaves every field as it is. Otherwise U_MICode and
        /// U_AspectPointId are cleared first, so a code with no assignment row leaves both empty.
        /// </summary>
        private void MeterReading_MESIPCodeChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            if (!string.IsNullOrWhiteSpace(U_MESIPCode))
            {
                U_MICode = U_AspectPointId = "";
                using (var rs = new PlantMaintenanceBaseQueries().GetMESInspectionPointAssigment(Token, U_MESIPCode))
                {
                    if (rs.RecordCount > 0)
                    {
                        // Only assignments whose U_DirectionType is "I" are accepted. Any other
                        // value throws after the two fields were already cleared.
                        if (rs.Fields.Item("U_DirectionType").Value != "I")
                            throw new Exception("Direction Type of MES Inspection Point cannot be \"Output\"");

                        U_MICode = rs.Fields.Item("Code").Value.ToString();
                        U_AspectPointId = (string)rs.Fields.Item("U_AspectPointId").Value;
                        U_UoM = rs.Fields.Item("UoM").Value;
                        // Forcing the Inspection type makes Validate require both a value and an
                        // aspect point for this reading.
                        U_CheckpointType = CheckpointType.Inspection;
                        // Date and time are filled only if they are not set yet.
                        SetDate();
                    }
                }
            }
        }
        /// <summary>
        /// Validation runs before the series is set, so an invalid reading throws before
        /// base.BeforeAdd is reached.
        /// </summary>
        protected override bool BeforeAdd()
        {
            Validate();
            SetSeries();
            return base.BeforeAdd();
        }

        public override void AfterAdd(bool sucess)
        {
            if (sucess)
            {
                // The bean may still hold DocEntry 0 after the add, so it is read back as the
                // highest DocEntry in the table. UpdateCheckPoint writes this DocEntry into the
                // checklist line.
                if (DocEntry == 0)
                    DocEntry = GetLastDocEntry();
                UpdateCheckPoint();
            }
        }
        /// <summary>
        /// Same order as in BeforeAdd: validate, set the series, then defer to the base check.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            Validate();
            SetSeries();
            return base.BeforeUpdate();
        }

        /// <summary>
        /// A failed update skips the write-back, so the maintenance order keeps its earlier
        /// checklist data.
        /// </summary>
        public override void AfterUpdate(bool sucess)
        {
            if (sucess)
                UpdateCheckPoint();
        }

        public override void FillAllUserDataSource(SAPbouiCOM.Form form)
        {
            // Only fills a missing date or time with server time.
            SetDate();
        }
        /// <summary>
        /// A positive Series is kept as it is. Otherwise the default series for the UDO code is
        /// fetched, and the next document number comes back through the out parameter.
        /// </summary>
        private void SetSeries()
        {
            if (Series > 0)
                return;

            int docNum = 0;
            this.Series = DocumentsHelper.GetDefaultSeriesForDocument(ConnectionHolder.GetCompany(Token), "CT_PF_InspectionRead", out docNum);
            this.DocNum = docNum;

        }
        /// <summary>
        /// U_MICode is required for every checkpoint type. Each failed rule throws a translated
        /// message and stops the save or close.
        /// </summary>
        private void Validate()
        {
            if (string.IsNullOrEmpty(U_MICode))
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_InspectionReading_MICodeIsNotDefinedError"));
            }

            // Unused fields are cleared before the checks, so values left over from an earlier
            // checkpoint type cannot break the rules. For example, a ChecklistItem reading with
            // value 0 passes because value rules do not apply to it.
            ClearFieldsNotUsedByCheckpointType();

            if (UsesValue(U_CheckpointType))
            {
                // Value-carrying types need a non-zero value or an explicit zero confirmation.
                if (U_Value == 0 && U_ConfirmZero == YesNoType.No)
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_InspectionReading_ValueIsZero"));
            }

            if (UsesAspectPoint(U_CheckpointType))
            {
                if (string.IsNullOrWhiteSpace(U_AspectPointId))
                {
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_InspectionReading_AspectPointIsNotDefinedError"));
                }
            }
        }
        /// <summary>
        /// Only the Inspection type uses an aspect point.
        /// </summary>
        internal static bool UsesAspectPoint(CheckpointType checkpointType)
        {
            return checkpointType == CheckpointType.Inspection;
        }
        /// <summary>
        /// Only Quantitative and Inspection carry a measured value. Validate,
        /// ClearFieldsNotUsedByCheckpointType and the form helper all share this rule.
        /// </summary>
        internal static bool UsesValue(CheckpointType checkpointType)
        {
            return checkpointType == CheckpointType.Quantitative
                || checkpointType == CheckpointType.Inspection;
        }
        internal void ClearFieldsNotUsedByCheckpointType()
        {
            // Resets the fields that the current checkpoint type does not use.
            if (!UsesAspectPoint(U_CheckpointType))
            {
                U_AspectPointId = "";
            }

            if (!UsesValue(U_CheckpointType))
            {
                // U_Value and U_ConfirmZero are reset directly on their field entries instead of
                // through the properties.
                FieldDictionary["U_Value"].SetValueWithoutValidation(0.0);
                FieldDictionary["U_ConfirmZero"].SetValueWithoutValidation(YesNoType.No);
                U_UoM = "";
            }
        }

        private int GetLastDocEntry()
        {
            int result = -1;
            try
            {
                var query = new QueryManager();
                query.CommandText = "SELECT MAX(\"DocEntry\") FROM \"@CT_PF_OIRD\"";

                using (var rs = query.Execute(Token))
                {
                    if (rs.RecordCount == 0)
                        result = -1;

                    result = (int)rs.Fields.Item(0).Value;
                }
            }
            catch (Exception)
            { }
            return result;
        }

        /// <summary>
        /// Validates the reading, sets the current date and time, creates a follow-up maintenance order if needed
        /// and marks the reading as done and closed.
        /// </summary>
        public void CloseCheckPoint()
        {
            // A reading already marked Done returns at once. Calling this twice creates at most
            // one follow-up order.
            if (U_Done == YesNoType.Yes) return;

            // Validation comes first, so an invalid reading throws before the date is overwritten
            // or an order is created.
            Validate();
            // forceCurrent replaces any date and time already entered with the current server
            // time.
            SetDate(true);
            // If creating the follow-up order throws, U_Done and U_Status stay unchanged. The
            // reading then remains open and can be closed again.
            CreateFollowUpMaintenanceOrder();

            // Only the bean's fields change here. Saving the reading, and with it the checklist
            // write-back in AfterUpdate, happens elsewhere.
            U_Done = YesNoType.Yes;
            U_Status = InspectionReadingStatus.Closed;
        }
        private void CreateFollowUpMaintenanceOrder()
        {
            // Needs both U_FollowUp set to Yes and a template order code. Otherwise no order is
            // created.
            if (this.U_FollowUp == YesNoType.No || string.IsNullOrWhiteSpace(this.U_TemplateMainOrder))
                return;

            IMaintenanceOrder followUpMaintenanceOrder = UdoFactoryClass.CreateDocument(Token, ObjectTypes.MaintenanceOrder);
            followUpMaintenanceOrder.U_TemplateMO = this.U_TemplateMainOrder;
            followUpMaintenanceOrder.U_MICode = this.U_MICode;
            // 0 is outside the mapped status values 1 to 9, so in that case the new order keeps
            // its own default status.
            if (U_MainOrderStatus != 0)
            {
                followUpMaintenanceOrder.U_MOStatus = U_MainOrderStatus;
            }
            if (!string.IsNullOrEmpty(U_MainOrderPriority))
            {
                followUpMaintenanceOrder.U_MOPriority = U_MainOrderPriority;
            }
            followUpMaintenanceOrder.U_Memo = this.U_Memo;
            followUpMaintenanceOrder.U_CreatedBy = "0";
            // Links the new order back to the maintenance order this reading belongs to.
            followUpMaintenanceOrder.U_SourceMO = this.U_MaintenanceOrder;

            followUpMaintenanceOrder.Add();

            // The new order's DocEntry is kept as a string. UpdateCheckPoint copies it to the
            // checklist line and uses it to start the source order.
            this.U_FollowUpMaintenanceOrder = followUpMaintenanceOrder.DB_DocEntry.ToString();
        }
        /// <summary>
        /// Runs only when the reading points to a checklist line, that is when the line number is
        /// above 0. The order is loaded by U_MaintenanceOrder. A GetByKey result of 0 counts as
        /// found, and any other result skips the write-back without an error.
        /// </summary>
        internal void UpdateCheckPoint()
        {
            if (U_MaintenanceOrderCheckpointLineNum > 0)
            {
                IMaintenanceOrder mo = UdoFactoryClass.CreateDocument(Token, ObjectTypes.MaintenanceOrder);
                if (mo.GetByKey(U_MaintenanceOrder) == 0)
                {
                    IChecklist readingCheckPoint = null;
                    // Picks the checklist line whose U_LineNum matches the reading's stored line
                    // number.
                    readingCheckPoint = mo.Checklists.Where(x => x.U_LineNum == U_MaintenanceOrderCheckpointLineNum).FirstOrDefault();
                    // The meter-reading fields of the line are reset, because the line now holds
                    // an inspection result.
                    readingCheckPoint.U_ReadingDocNo = "";
                    readingCheckPoint.U_EMReading = 0.0;
                    readingCheckPoint.U_MRStatus = MeterReadingStatus.Started;
                    readingCheckPoint.U_InspectionDocNo = DocEntry.ToString();
                    readingCheckPoint.U_InspectionValue = U_Value;
                    readingCheckPoint.U_InspStatus = U_Status;
                    readingCheckPoint.U_Findings = U_FindCode;
                    readingCheckPoint.U_FollowUp = U_FollowUp;
                    readingCheckPoint.U_MainOrderDocument = U_FollowUpMaintenanceOrder;
                    readingCheckPoint.U_MainOrderStatus = U_MainOrderStatus;
                    readingCheckPoint.U_MainOrderPriority = U_MainOrderPriority;
                    // Done on the line mirrors the Closed status. The confidence rating is set to
                    // Valid only on close, so an open reading leaves the existing rating alone.
                    readingCheckPoint.U_Done = U_Status == InspectionReadingStatus.Closed ? YesNoType.Yes : YesNoType.No;
                    readingCheckPoint.U_TemplateMO = U_TemplateMainOrder;
                    readingCheckPoint.U_MemoFollowUp = U_Memo;
                    readingCheckPoint.U_Remarks = U_Remarks;
                    if (U_Status == InspectionReadingStatus.Closed)
                        readingCheckPoint.U_ConfidenceRating = ConfidenceRating.Valid;
                    // Once a follow-up order exists, the source order is moved to Started unless
                    // it already is.
                    if (!string.IsNullOrWhiteSpace(U_FollowUpMaintenanceOrder) && mo.U_MOStatus != MaintenanceOrderStatus.Started)
                    {
                        mo.U_MOStatus = MaintenanceOrderStatus.Started;
                    }

                    try
                    {
                        // A failure is rethrown with a translated message that includes the
                        // order's DocNum, and the original exception is kept as the inner
                        // exception.
                        mo.Update();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintenanceOrderUpdateError", mo.DocNum, ex.Message), ex);
                    }

                    // The open maintenance order form is refreshed only for a UI connection
                    // outside a transaction. Inside a transaction the saved data is not settled
                    // yet.
                    if (ConnectionHolder.ConType == ConnectionType.UIDI &&
                        !ConnectionHolder.InTransaction(Token))
                    {
                        //Refresh the Maintenance Order form data also (if it is opened)
                        FormOpener.FindFormAndRefresh("CT_PF_MainOrd", "@CT_PF_OMTR", "DocEntry", mo.DocEntry.ToString(), ObjectTypes.MaintenanceOrder);
                    }
                }
            }
        }

        internal void SetTemplateMaintenanceOrderProperties()
        {
            // Header, the default source, and any other value leave the template fields unchanged.
            switch (U_SourceFollowUp)
            {
                case FollowUpSource.Findings: GetMOTemplateFromFindings(); break;
                case FollowUpSource.Values: GetMOTemplateFromValues(); break;
                case FollowUpSource.AspectPoint: GetMOTemplateFromAspectPoint(); break;
            }
        }
        /// <summary>
        /// Looks for a Valid Column Header and Row Object for main code and Finding code taken from current document line from Inspection check
        /// Clears Template MO if there's no correct Value
        /// </summary>
        private void GetMOTemplateFromFindings()
        {
            // Reads the template order, status, priority and memo from the @CT_PF_TCH1 row
            // matching both the check code and the finding code, then resets U_Critical to "NO".
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_TCH1";
            qm.SetSimpleResultFields("U_TemplateMO", "U_MOStatus", "U_MOPriority", "U_Memo");
            qm.SetSimpleWhereFields("Code", "U_FindCode");
            using (var rs = qm.ExecuteSimpleParameters(Token, U_CheckCode, U_FindCode))
            { 
                U_TemplateMainOrder = rs.Fields.Item("U_TemplateMO").Value;
                U_MainOrderStatus = (MaintenanceOrderStatusConverter.Convert(rs.Fields.Item("U_MOStatus").Value.ToString()));
                U_MainOrderPriority = rs.Fields.Item("U_MOPriority").Value;
                U_Memo = rs.Fields.Item("U_Memo").Value;
                U_Critical = "NO";
            }
        }
        /// <summary>
        /// Looks for a Valid Column Header and Row Range for main code and Value taken from current document line from inspection check
        /// </summary>
        private void GetMOTemplateFromValues()
        {
            var qm = new QueryManager();
            // Ranges are half-open, From inclusive and To exclusive. For a row from 10 to 20,
            // value 10 matches and value 20 does not, so adjacent rows never both match.
            qm.CommandText = "select \"U_TemplateMO\", \"U_MOStatus\", \"U_MOPriority\", \"U_Memo\" from \"@CT_PF_TCH2\" where \"Code\"= @Code AND @Value >= \"U_RangeValueFrom\" AND @Value < \"U_RangeValueTo\"";
            qm.AddParameter("Code", U_CheckCode);
            qm.AddParameter("Value", U_Value);
            using (var rs = qm.Execute(Token))
            {
                U_TemplateMainOrder = rs.Fields.Item("U_TemplateMO").Value;
                U_MainOrderStatus = (MaintenanceOrderStatusConverter.Convert(rs.Fields.Item("U_MOStatus").Value.ToString()));
                U_MainOrderPriority = rs.Fields.Item("U_MOPriority").Value;
                U_Memo = rs.Fields.Item("U_Memo").Value;
                U_Critical = "NO";
            }
        }
        /// <summary>
        /// Gets aspect point data from current Measuring Point and Aspect Point assigment
        /// </summary>
        private bool GetMOTemplateFromAspectPoint()
        {
            // Loaded once per instance, then reused across value changes.
            if (aspectPointData == null)
            {
                aspectPointData = new AspectPointData(Token, U_MICode, U_AspectPointId);
            }
            // A changed MI code or aspect point reloads the limits so they never come from another
            // point.
            if (aspectPointData.MiCode != U_MICode || aspectPointData.AspectPointID != U_AspectPointId)
            {
                aspectPointData.RefreshAspectPoint(Token, U_MICode, U_AspectPointId);
            }
            double value = U_Value;
            // Collects up to three low ranges here. The list is reused for the high ranges after
            // its contents move to ranges.
            List<MaintenenceOrderTemplateRange> lowRanges = new List<MaintenenceOrderTemplateRange>();
            List<MaintenenceOrderTemplateRange> ranges = new List<MaintenenceOrderTemplateRange>();
            // Low ranges are closed on the right, Min < value <= Max: MX up to MinExtreme, MS up
            // to MinCritical, MP up to MinPreventive. AddRange drops any range without a template
            // order.
            AddRange(lowRanges, new MaintenenceOrderTemplateRange("MX", "MinExtremeRange", double.MinValue, aspectPointData.MinExtremeValue, true, 5, aspectPointData.MinExtremeTemplateOrder));
            AddRange(lowRanges, new MaintenenceOrderTemplateRange("MS", "MinStandardRange", aspectPointData.MinExtremeValue, aspectPointData.MinCriticalValue, true, 3, aspectPointData.MinStandardTemplateOrder));
            AddRange(lowRanges, new MaintenenceOrderTemplateRange("MP", "MinPreventiveRange", aspectPointData.MinCriticalValue, aspectPointData.MinPreventiveValue, true, 1, aspectPointData.MinPreventiveTemplateOrder));
            if (lowRanges.Count > 0)
            {
                // The lowest kept range is stretched down to double.MinValue. For example, with
                // MinExtreme 5, MinCritical 10 and no MX template, MS covers everything up to 10,
                // so value 2 still gets the MS order.
                lowRanges.ElementAt(0).MinValue = double.MinValue;
            }
            ranges.AddRange(lowRanges);
            lowRanges.Clear();
            // High ranges are closed on the left, Min <= value < Max: XP from MaxPreventive, XS
            // from MaxCritical, XX from MaxExtreme upward.
            AddRange(lowRanges, new MaintenenceOrderTemplateRange("XP", "MaxPreventiveRange", aspectPointData.MaxPreventiveValue, aspectPointData.MaxCriticalValue, false, 2, aspectPointData.MaxPreventiveTemplateOrder));
            AddRange(lowRanges, new MaintenenceOrderTemplateRange("XS", "MaxStandardRange", aspectPointData.MaxCriticalValue, aspectPointData.MaxExtremeValue, false, 4, aspectPointData.MaxStandardTemplateOrder));
            AddRange(lowRanges, new MaintenenceOrderTemplateRange("XX", "MaxExtremeRange", aspectPointData.MaxExtremeValue, double.MaxValue, false, 6, aspectPointData.MaxExtremeTemplateOrder));
            if (lowRanges.Count > 0)
            {
                // The highest kept range is stretched up to double.MaxValue, so a value above
                // every kept band still gets its order.
                lowRanges.ElementAt(lowRanges.Count - 1).MaxValue = double.MaxValue;
            }
            ranges.AddRange(lowRanges);
            lowRanges.Clear();
            // When several ranges contain the value, the highest Priority wins. The priorities are
            // extreme 5 and 6, standard 3 and 4, preventive 1 and 2, so the more severe band is
            // chosen.
            MaintenenceOrderTemplateRange range = ranges
                .Where(c => (c.RightSiteClosedRange == true && c.MinValue < value && value <= c.MaxValue)
                || (c.RightSiteClosedRange == false && c.MinValue <= value && value < c.MaxValue))
                .OrderByDescending(c => c.Priority)
                .FirstOrDefault();
            // When nothing matches, U_Critical and U_TemplateMainOrder keep their earlier values
            // and the method returns false.
            bool wasChanged = range != null && !string.IsNullOrEmpty(range.TemplateOrderCode);
            if (wasChanged)
            {
                U_Critical = range.CriticalCode;
                U_TemplateMainOrder = range.TemplateOrderCode;
            }
            return wasChanged;
        }
        /// <summary>
        /// Ranges without a template order are left out, so they can neither match nor be stretched
        /// to the open ends.
        /// </summary>
        private void AddRange(List<MaintenenceOrderTemplateRange> ranges, MaintenenceOrderTemplateRange range)
        {
            if (!string.IsNullOrEmpty(range.TemplateOrderCode))
            {
                ranges.Add(range);
            }
        }

        /// <summary>
        /// Sets this.Date (and this.Time) to the current server date (and time) if it is not already set, or if forceCurrent is true.
        /// </summary>
        /// <param name="forceCurrent">Resets the time to current time regardless of whether this.Date has been already set or not.</param>
        private void SetDate(bool forceCurrent = false)
        {
            // Server time is fetched at most once per call and shared by date and time, so both
            // hold the same moment.
            DateTime? currentServerTime = null;
            // A date counts as unset when it is MinValue, MaxValue or has the placeholder text.
            // Resetting the date also resets the time.
            if (forceCurrent || U_Date == DateTime.MinValue || U_Date == DateTime.MaxValue || U_Date.ToString().Substring(0, 10) == "1899-12-30")
            {
                if (!currentServerTime.HasValue)
                    currentServerTime = ConnectionHolder.GetCompanyDateTime(Token);
                U_Date = U_Time = currentServerTime.Value;
            }
            // Checked separately, so a set date with a missing time gets only the time filled.
            if (U_Time == DateTime.MinValue || U_Time == DateTime.MaxValue || U_Time.ToString().Substring(0, 10) == "1899-12-30")
            {
                if (!currentServerTime.HasValue)
                    currentServerTime = ConnectionHolder.GetCompanyDateTime(Token);
                U_Time = currentServerTime.Value;
            }
        }
        public override bool CanDelete()
        {
            // The plant maintenance delete manager decides when it returns a bool. Any other
            // result falls back to the base rule.
            if (PlantMaintenanceDeleteManager.CanDelete(Token, DocEntry.ToString(), ObjectTypes.InspectionReading) is bool value)
                return value;

            return base.CanDelete();
        }
        public override int Delete()
        {
            // A blocked delete throws a translated message with the DocEntry instead of returning
            // a code.
            if (!CanDelete())
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_InspectionReading_CannotDeleteThisEntry", DocEntry));

            return base.Delete();
        }

        /// <summary>
        /// Shows, hides and locks the reading form's controls from the reading's checkpoint type,
        /// status, value and MI code. The outer finally releases the COM items even if a lookup
        /// fails partway; items not yet assigned are null.
        /// </summary>
        internal static void UISetFormControls(SAPbouiCOM.Form form, IInspectionReading udo)
        {
            // Maps a flag to the UI behaviour value used by SetAutoManagedAttribute.
            SAPbouiCOM.BoModeVisualBehavior Mode(bool on) => on ? SAPbouiCOM.BoModeVisualBehavior.mvb_True : SAPbouiCOM.BoModeVisualBehavior.mvb_False;

            SAPbouiCOM.Items items = form.Items;
            SAPbouiCOM.Item mainOrderItem = null, mesIpCodeItem = null, aspectPointItem = null, aspectPointLabel = null,
                dateItem = null, timeItem = null, followUpItem = null, memoItem = null, templateMoItem = null,
                moStatusItem = null, moPriorityItem = null, valueItem = null, confirmZeroItem = null, valueLabel = null,
                uomItem = null, uomLabel = null, closeCheckButton = null, findingItem = null;
            try
            {
                mainOrderItem = items.Item("MainOrdTbx");
                mesIpCodeItem = items.Item("MESIPTbx");
                aspectPointItem = items.Item("AspPntTbx");
                aspectPointLabel = items.Item("AspPntLbl");
                dateItem = items.Item("DateTbx");
                timeItem = items.Item("TimeTbx");
                followUpItem = items.Item("FollowCbx");
                memoItem = items.Item("MemoTbx");
                templateMoItem = items.Item("TempMOTbx");
                moStatusItem = items.Item("MoStsCmb");
                moPriorityItem = items.Item("MoPrtyCmb");
                valueItem = items.Item("ValueTbx");
                confirmZeroItem = items.Item("CnfmZroCbx");
                valueLabel = items.Item("ValueLbl");
                uomItem = items.Item("UoMCmb");
                uomLabel = items.Item("UoMLbl");
                closeCheckButton = items.Item("ClsChckBtn");
                findingItem = items.Item("FindingCmb");

                // Freezing holds redraws during the changes below. The inner finally unfreezes the
                // form even if a setting throws.
                form.Freeze(true);
                try
                {
                    bool usesValue = UsesValue(udo.U_CheckpointType);
                    bool isChecklistItem = udo.U_CheckpointType == CheckpointType.ChecklistItem;
                    bool usesAspectPoint = UsesAspectPoint(udo.U_CheckpointType);
                    // Closing needs an MI code and an open reading. ChecklistItem needs nothing
                    // more; value types need a non-zero or confirmed value; other types need a
                    // finding code. Example: Inspection with value 0 and no confirmation cannot
                    // close.
                    bool canClose = !string.IsNullOrEmpty(udo.U_MICode)
                        && udo.U_Status != InspectionReadingStatus.Closed
                        && (isChecklistItem || !(usesValue
                            ? udo.U_Value == 0 && udo.U_ConfirmZero == YesNoType.No
                            : string.IsNullOrWhiteSpace(udo.U_FindCode)));
                    bool isEditable = udo.U_Status != InspectionReadingStatus.Closed;
                    // The zero confirmation is offered only when a value is used and it is
                    // currently 0.
                    bool showConfirmZero = usesValue && udo.U_Value == 0;

                    closeCheckButton.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, -1, Mode(canClose));

                    // Every input listed here is locked once the reading is Closed. The close
                    // button follows canClose instead.
                    var editableItems = new[] { valueItem, confirmZeroItem, findingItem, mainOrderItem, mesIpCodeItem, aspectPointItem,
                        dateItem, timeItem, followUpItem, memoItem, templateMoItem, moStatusItem, moPriorityItem };
                    foreach (var item in editableItems)
                        item.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Editable, -1, Mode(isEditable));

                    // Value, unit and aspect point controls are shown only for the checkpoint
                    // types that use them, the same rule Validate applies.
                    uomLabel.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Visible, -1, Mode(usesValue));
                    uomItem.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Visible, -1, Mode(usesValue));
                    valueLabel.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Visible, -1, Mode(usesValue));
                    valueItem.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Visible, -1, Mode(usesValue));
                    confirmZeroItem.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Visible, -1, Mode(showConfirmZero));
                    aspectPointLabel.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Visible, -1, Mode(usesAspectPoint));
                    aspectPointItem.SetAutoManagedAttribute(SAPbouiCOM.BoAutoManagedAttr.ama_Visible, -1, Mode(usesAspectPoint));
                }
                finally
                {
                    form.Freeze(false);
                }
            }
            finally
            {
                // Releases the looked-up items in three calls, with the items collection last.
                Memory.ReleaseComObject(moPriorityItem, moStatusItem, templateMoItem, memoItem, followUpItem, timeItem, dateItem, aspectPointLabel, aspectPointItem, mesIpCodeItem, mainOrderItem);
                Memory.ReleaseComObject(findingItem, closeCheckButton, uomLabel, uomItem, confirmZeroItem, valueLabel, valueItem);
                Memory.ReleaseComObject(items);
            }
        }

        /// <summary>
        /// DocEntry stays 0 until the record is saved and then identifies it. AfterAdd,
        /// UpdateCheckPoint and delete all use it.
        /// </summary>
        [DefaultValue(0)]
        public int DocEntry { get { return FieldDictionary["DocEntry"].Value; } set { FieldDictionary["DocEntry"].Value = value; } }

        [DefaultValue(0)]
        public int DocNum { get { return FieldDictionary["DocNum"].Value; } set { FieldDictionary["DocNum"].Value = value; } }

        /// <summary>
        /// These system fields have only getters, so they cannot be set through this class.
        /// </summary>
        public int Period { get { return FieldDictionary["Period"].Value; } }

        public int Instance { get { return FieldDictionary["Instance"].Value; } }

        public int Series { get { return FieldDictionary["Series"].Value; } set { FieldDictionary["Series"].Value = value; } }

        public string Handwrtten { get { return FieldDictionary["Handwrtten"].Value; } }

        public string Canceled { get { return FieldDictionary["Canceled"].Value; } }

        public string Object { get { return FieldDictionary["Object"].Value; } }

        public int LogInst { get { return FieldDictionary["LogInst"].Value; } }

        public int UserSign { get { return FieldDictionary["UserSign"].Value; } }

        public string Transfered { get { return FieldDictionary["Transfered"].Value; } }

        public string Status { get { return FieldDictionary["Status"].Value; } }

        public DateTime CreateDate { get { return FieldDictionary["CreateDate"].Value; } }

        [TimeType]

        public DateTime CreateTime { get { return FieldDictionary["CreateTime"].Value; } }

        public DateTime UpdateDate { get { return FieldDictionary["UpdateDate"].Value; } }

        [TimeType]
        public DateTime UpdateTime { get { return FieldDictionary["UpdateTime"].Value; } }

        public string DataSource { get { return FieldDictionary["DataSource"].Value; } }

        /// <summary>
        ///  Indicator character string 
        /// </summary>
        public string U_MICode { get { return FieldDictionary["U_MICode"].Value; } set { FieldDictionary["U_MICode"].Value = value; } }

        /// <summary>
        /// Value
        /// </summary>
        public double U_Value { get { return FieldDictionary["U_Value"].Value; } set { FieldDictionary["U_Value"].Value = value; } }

        /// <summary>
        /// Stored as the codes "Y" and "N", mapped to enum values 1 and 2.
        /// </summary>
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        [DefaultValue(YesNoType.No)]
        public YesNoType U_ConfirmZero { get { return FieldDictionary["U_ConfirmZero"].Value; } set { FieldDictionary["U_ConfirmZero"].Value = value; } }

        /// <summary>
        /// Target maintenance order from which the reading operation is to be confirmed
        /// </summary>
        public string U_MaintenanceOrder { get { return FieldDictionary["U_MaintenanceOrder"].Value; } set { FieldDictionary["U_MaintenanceOrder"].Value = value; } }

        public string U_MESIPCode { get { return FieldDictionary["U_MESIPCode"].Value; } set { FieldDictionary["U_MESIPCode"].Value = value; } }

        /// <summary>
        /// A value of 0 or less means no linked checklist line, and UpdateCheckPoint then does
        /// nothing.
        /// </summary>
        public int U_MaintenanceOrderCheckpointLineNum { get { return FieldDictionary["U_MaintenanceOrderCheckpointLineNum"].Value; } set { FieldDictionary["U_MaintenanceOrderCheckpointLineNum"].Value = value; } }

        /// <summary>
        /// Follow up maintenance order number.
        /// </summary>
        public string U_FollowUpMaintenanceOrder { get { return FieldDictionary["U_FollowUpMaintenanceOrder"].Value; } set { FieldDictionary["U_FollowUpMaintenanceOrder"].Value = value; } }

        /// <summary>
        /// Inspection date 
        /// </summary>
        public DateTime U_Date { get { return FieldDictionary["U_Date"].Value; } set { FieldDictionary["U_Date"].Value = value; } }

        /// <summary>
        /// SetDate writes the full server DateTime into both U_Date and U_Time.
        /// </summary>
        [TimeType]
        public DateTime U_Time { get { return FieldDictionary["U_Time"].Value; } set { FieldDictionary["U_Time"].Value = value; } }

        /// <summary>
        /// Reading was taken at aspect point 
        /// </summary>
        public string U_AspectPointId { get { return FieldDictionary["U_AspectPointId"].Value; } set { FieldDictionary["U_AspectPointId"].Value = value; } }

        /// <summary>
        /// Unit of measure of the value
        /// </summary>
        public string U_UoM { get { return FieldDictionary["U_UoM"].Value; } set { FieldDictionary["U_UoM"].Value = value; } }

        /// <summary>
        /// Status
        /// </summary>
        [EnumType(new int[] { 1, 2 }, new string[] { "ST", "CL" }, 1)]
        [DefaultValue(InspectionReadingStatus.Started)]
        public InspectionReadingStatus U_Status { get { return FieldDictionary["U_Status"].Value; } set { FieldDictionary["U_Status"].Value = value; } }

        /// <summary>
        /// Check Code
        /// </summary>

        public string U_CheckCode { get { return FieldDictionary["U_CheckCode"].Value; } set { FieldDictionary["U_CheckCode"].Value = value; } }

        /// <summary>
        /// Check Scope
        /// </summary>
        public string U_CheckScope { get { return FieldDictionary["U_CheckScope"].Value; } set { FieldDictionary["U_CheckScope"].Value = value; } }

        /// <summary>
        /// Six checkpoint types are stored as two-letter codes. Only Quantitative and Inspection
        /// use a value, only Inspection uses an aspect point, and ChecklistItem is the default.
        /// </summary>
        [EnumType(new int[] { 1, 2, 3, 4, 5, 6 }, new string[] { "CI", "QS", "QN", "QL", "IN", "MR" }, 1)]
        [DefaultValue(CheckpointType.ChecklistItem)]
        public CheckpointType U_CheckpointType { get { return FieldDictionary["U_CheckpointType"].Value; } set { FieldDictionary["U_CheckpointType"].Value = value; } }

        /// <summary>
        /// Find Code
        /// </summary>
        public string U_FindCode { get { return FieldDictionary["U_FindCode"].Value; } set { FieldDictionary["U_FindCode"].Value = value; } }

        /// <summary>
        /// Required Entry
        /// </summary>
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        [DefaultValue(YesNoType.No)]
        public YesNoType U_RequiredEntry { get { return FieldDictionary["U_RequiredEntry"].Value; } set { FieldDictionary["U_RequiredEntry"].Value = value; } }

        /// <summary>
        /// Done
        /// </summary>
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        [DefaultValue(YesNoType.No)]
        public YesNoType U_Done { get { return FieldDictionary["U_Done"].Value; } set { FieldDictionary["U_Done"].Value = value; } }

        /// <summary>
        /// Follow Up
        /// </summary>
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        [DefaultValue(YesNoType.No)]
        public YesNoType U_FollowUp { get { return FieldDictionary["U_FollowUp"].Value; } set { FieldDictionary["U_FollowUp"].Value = value; } }

        /// <summary>
        /// Where to search for the main order code from template
        /// </summary>
        [EnumType(new int[] { 0, 1, 2, 3 },
                new string[] { "H", "F", "V", "A" }, 0)]
        [DefaultValue(FollowUpSource.Header)]
        public FollowUpSource U_SourceFollowUp { get { return FieldDictionary["U_SourceFollowUp"].Value; } set { FieldDictionary["U_SourceFollowUp"].Value = value; } }

        /// <summary>
        /// Main Order Template Code
        /// </summary>
        public string U_TemplateMainOrder { get { return FieldDictionary["U_TemplateMainOrder"].Value; } set { FieldDictionary["U_TemplateMainOrder"].Value = value; } }

        /// <summary>
        /// Critical Flag
        /// </summary>
        public string U_Critical { get { return FieldDictionary["U_Critical"].Value; } set { FieldDictionary["U_Critical"].Value = value; } }

        /// <summary>
        /// Maintenace Order Status
        /// </summary>
        [EnumType(new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new string[] { "WR", "NS", "SC", "RL", "ST", "ON", "FN", "CL", "CN" }, 1)]
        [DefaultValue(MaintenanceOrderStatus.WorkRequest)]
        public MaintenanceOrderStatus U_MainOrderStatus { get { return FieldDictionary["U_MainOrderStatus"].Value; } set { FieldDictionary["U_MainOrderStatus"].Value = value; } }

        /// <summary>
        /// Maintenance Order Priority
        /// </summary>
        public string U_MainOrderPriority { get { return FieldDictionary["U_MainOrderPriority"].Value; } set { FieldDictionary["U_MainOrderPriority"].Value = value; } }

        /// <summary>
        /// Memo
        /// </summary>
        public string U_Memo { get { return FieldDictionary["U_Memo"].Value; } set { FieldDictionary["U_Memo"].Value = value; } }


        /// <summary>
        /// Copied unchanged into the checklist line's U_Remarks by UpdateCheckPoint.
        /// </summary>
        public string U_Remarks { get { return FieldDictionary["U_Remarks"].Value; } set { FieldDictionary["U_Remarks"].Value = value; } }
    }
}
