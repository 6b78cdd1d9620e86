/*
 * Converts an operation time recording document between its API object and a plain model with
 * nested lists. The API object has a header and three flat child row sets: lines, employee time
 * records and reasons. ToModel reads every filled row into the model and nests each employee
 * record and reason under the line whose U_LineNum equals its U_BaseLine. Update and FillNew work
 * the other way, copying only the model values that are set onto the header and then row by row.
 * Update matches rows by U_LineNum and treats 0 as new, while FillNew always writes to a new or
 * reused last row.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecording;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording;
using System;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.OperationTimeRecording
{
  /// <summary>
  /// The generic base binds the model type to the API interface. Each method here calls the
  /// inherited UDFsToModel or UDFsToUdo after the fixed fields of every header and row, so
  /// user-defined fields are copied with them.
  /// </summary>
  public class OperationTimeRecordingSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording.OperationTimeRecording, IOperationTimeRecording>
  {
    /// <summary>
    /// Builds a fresh model from the API object. Each non-nullable API value is wrapped in a
    /// nullable, so every nullable scalar of a model built here has a value, even where the source
    /// held only its default. Only rows that IsRowFilled reports as filled reach the model.
    /// </summary>
    public override CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording.OperationTimeRecording ToModel(IOperationTimeRecording udo)
    {
      CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording.OperationTimeRecording recording = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording.OperationTimeRecording();
      recording.DocEntry = udo.DocEntry;
      recording.DocNum = udo.DocNum;
      recording.Period = udo.Period;
      recording.Instance = udo.Instance;
      int? series = new int?(udo.Series);
      recording.Series = series;
      recording.Object = udo.Object;
      recording.LogInst = udo.LogInst;
      recording.UserSign = udo.UserSign;
      recording.Status = udo.Status;
      recording.U_PFVersion = udo.U_PFVersion;
      recording.U_PFDBVersion = udo.U_PFDBVersion;
      // The date is wrapped as it stands, so an unset date on the API side arrives as a value, not
      // as null.
      DateTime? nullable1 = new DateTime?(udo.U_DocDate);
      recording.U_DocDate = nullable1;
      // The explicit cast converts by underlying numeric value, so the API and model YesNoType
      // enums must keep the same numbers for each member. The same holds for every enum cast below
      // and in the other two methods.
      recording.U_Closed = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udo.U_Closed);
      recording.U_Remarks = udo.U_Remarks;
      recording.U_Ref2 = udo.U_Ref2;
      recording.U_Backflushed = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udo.U_Backflushed);
      nullable1 = new DateTime?(udo.U_PostingDate);
      recording.U_PostingDate = nullable1;
      recording.U_TransId = udo.U_TransId;
      recording.U_BaseCode = udo.U_BaseCode;
      recording.U_JrnlRemark = udo.U_JrnlRemark;

      // User-defined fields are copied once the fixed header fields are done. Each line, employee
      // record and reason below gets the same call after its own fields.
      UDFsToModel(udo, recording);

      // The list is always replaced, never appended to. The query that follows keeps only filled
      // line rows, and ToList takes them before the first lambda runs, so the body works on a
      // fixed snapshot.
      recording.Lines = new System.Collections.Generic.List<OperationTimeRecordingLines>();
      (from udoLines in udo.Lines where (udoLines as IAdvancedUDOChildBean).IsRowFilled() select udoLines).ToList().ForEach(udoLines =>
      {
        OperationTimeRecordingLines item1 = new OperationTimeRecordingLines();
        // The line is added before its fields are set. The list holds the same object, so the
        // assignments that follow still show in recording.Lines.
        recording.Lines.Add(item1);
        int? nullable = new int?(udoLines.U_BaseEntry);
        item1.U_BaseEntry = nullable;
        nullable = new int?(udoLines.U_BaseLineNum);
        item1.U_BaseLineNum = nullable;
        item1.U_BaseDocNum = udoLines.U_BaseDocNum;
        // The API time type is cast by numeric value into the model enum and then wrapped.
        Enums.RecordingTimeType? nullable2 = new Enums.RecordingTimeType?((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RecordingTimeType)(udoLines.U_TimeType));
        item1.U_TimeType = nullable2;
        DateTime? nullable3 = new DateTime?(udoLines.U_StartDate);
        item1.U_StartDate = nullable3;
        nullable3 = new DateTime?(udoLines.U_StartTime);
        item1.U_StartTime = nullable3;
        nullable3 = new DateTime?(udoLines.U_EndDate);
        item1.U_EndDate = nullable3;
        nullable3 = new DateTime?(udoLines.U_EndTime);
        item1.U_EndTime = nullable3;
        nullable = new int?(udoLines.U_NrOfResources);
        item1.U_NrOfResources = nullable;
        TimeSpan? nullable4 = new TimeSpan?(udoLines.U_WorkingHours);
        item1.U_WorkingHours = nullable4;
        double? nullable5 = new double?(udoLines.U_ReceiptedQty);
        item1.U_ReceiptedQty = nullable5;
        item1.U_Yield = udoLines.U_Yield;
        nullable5 = new double?(udoLines.U_NetQty);
        item1.U_NetQty = nullable5;
        item1.Object = udoLines.Object;
        item1.LogInst = udoLines.LogInst;
        // U_LineNum is the key of the line. The child queries below nest rows under this line by
        // matching their U_BaseLine to it, and Update uses it to find this row again.
        item1.U_LineNum = udoLines.U_LineNum;
        item1.U_RelatedType = udoLines.U_RelatedType;
        nullable = new int?(udoLines.U_RelatedEntry);
        item1.U_RelatedEntry = nullable;
        nullable = new int?(udoLines.U_RelatedLine);
        item1.U_RelatedLine = nullable;
        item1.U_OprCode = udoLines.U_OprCode;
        item1.U_RscCode = udoLines.U_RscCode;
        item1.U_Effort = udoLines.U_Effort;
        item1.U_TargetEntry = udoLines.U_TargetEntry;
        item1.U_TargetLieNum = udoLines.U_TargetLieNum;
        item1.U_Remarks = udoLines.U_Remarks;
        item1.U_AcctCode = udoLines.U_AcctCode;
        item1.U_TimeCost = udoLines.U_TimeCost;
        item1.U_FixedCost = udoLines.U_FixedCost;
        item1.U_VariableCost = udoLines.U_VariableCost;
        item1.U_Project = udoLines.U_Project;
        item1.U_OcrCode = udoLines.U_OcrCode;
        item1.U_OcrCode2 = udoLines.U_OcrCode2;
        item1.U_OcrCode3 = udoLines.U_OcrCode3;
        item1.U_OcrCode4 = udoLines.U_OcrCode4;
        item1.U_OcrCode5 = udoLines.U_OcrCode5;
        double? nullable6 = new double?(udoLines.U_ScrapQty);
        item1.U_ScrapQty = nullable6;
        nullable6 = new double?(udoLines.U_ReworkQty);
        item1.U_ReworkQty = nullable6;
        Enums.YesNoType? nullable7 = new Enums.YesNoType?((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoLines.U_CloseTask));
        item1.U_CloseTask = nullable7;
        item1.U_Closed = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoLines.U_Closed);
        nullable7 = new Enums.YesNoType?((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoLines.U_IsCleared));
        item1.U_IsCleared = nullable7;

        // Runs after every fixed field of the line row is copied, and before its children are
        // read.
        UDFsToModel(udoLines, item1);

        // Employee records are not nested on the API side. They sit in one flat set, and each line
        // takes the filled records whose U_BaseLine equals its U_LineNum. For example, a line with
        // U_LineNum 2 gets every filled record with U_BaseLine 2. A record whose U_BaseLine
        // matches no line is left out of the model, and the whole flat set is scanned once per
        // line.
        item1.EmployeeTimeRecords = new System.Collections.Generic.List<OperationTimeRecordingEmployeeTimeRecords>();
        (from udoEmployeeTimeRecords in udo.EmployeeTimeRecords where udoLines.U_LineNum == udoEmployeeTimeRecords.U_BaseLine
         && (udoEmployeeTimeRecords as IAdvancedUDOChildBean).IsRowFilled()
         select udoEmployeeTimeRecords).ToList().ForEach(udoEmployeeTimeRecords =>
        {
          OperationTimeRecordingEmployeeTimeRecords item2 = new OperationTimeRecordingEmployeeTimeRecords();
          item1.EmployeeTimeRecords.Add(item2);
          int? emplId = new int?(udoEmployeeTimeRecords.U_EmplID);
          item2.U_EmplID = emplId;
          DateTime? nullable8 = new DateTime?(udoEmployeeTimeRecords.U_DateFrom);
          item2.U_DateFrom = nullable8;
          nullable8 = new DateTime?(udoEmployeeTimeRecords.U_TimeFrom);
          item2.U_TimeFrom = nullable8;
          nullable8 = new DateTime?(udoEmployeeTimeRecords.U_DateTo);
          item2.U_DateTo = nullable8;
          nullable8 = new DateTime?(udoEmployeeTimeRecords.U_TimeTo);
          item2.U_TimeTo = nullable8;
          item2.U_TeamCode = udoEmployeeTimeRecords.U_TeamCode;
          // The record's own U_LineNum is kept so that Update can find it again. U_BaseLine is not
          // copied, because the nesting already shows which line owns the record.
          item2.U_LineNum = udoEmployeeTimeRecords.U_LineNum;
          UDFsToModel(udoEmployeeTimeRecords, item2);
        });

        // Reasons follow the same rule as employee records: a filled reason joins this line only
        // when its U_BaseLine equals the line's U_LineNum.
        item1.Reasons = new System.Collections.Generic.List<OperationTimeRecordingReasons>();
        (from udoReasons in udo.Reasons where udoLines.U_LineNum == udoReasons.U_BaseLine
         && (udoReasons as IAdvancedUDOChildBean).IsRowFilled()
         select udoReasons).ToList().ForEach(udoReasons =>
        {
          OperationTimeRecordingReasons item3 = new OperationTimeRecordingReasons();
          item1.Reasons.Add(item3);
          item3.U_ReasonType = udoReasons.U_ReasonType;
          item3.U_ReasonCode = udoReasons.U_ReasonCode;
          item3.U_Remarks = udoReasons.U_Remarks;
          double? qty = new double?(udoReasons.U_Qty);
          item3.U_Qty = qty;
          // As with employee records, the reason's own U_LineNum is the key that Update uses to
          // locate it.
          item3.U_LineNum = udoReasons.U_LineNum;
          UDFsToModel(udoReasons, item3);
        });
      });
      return recording;
    }

    /// <summary>
    /// Applies a model to an existing API object as a partial update. A null string or an empty
    /// nullable leaves the stored value as it is, so this method cannot clear a field to null.
    /// Header fields it never writes, such as DocEntry, DocNum, Status, U_Closed, U_Backflushed and
    /// U_TransId, keep their stored values whatever the model holds. Rows are synchronised with the
    /// model by U_LineNum: missing or unfilled rows are deleted, U_LineNum 0 adds a row, and any
    /// other number must match an existing row.
    /// </summary>
    public override IOperationTimeRecording Update(IOperationTimeRecording udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording.OperationTimeRecording model)
    {
      // Every header field follows one pattern: a set nullable or a non-null string overwrites the
      // stored value, and anything else leaves it unchanged.
      if (model.Series.HasValue)
        udo.Series = model.Series.Value;
      if (model.U_PFVersion != null)
        udo.U_PFVersion = model.U_PFVersion;
      if (model.U_PFDBVersion != null)
        udo.U_PFDBVersion = model.U_PFDBVersion;
      if (model.U_DocDate.HasValue)
        udo.U_DocDate = model.U_DocDate.Value;
      if (model.U_Remarks != null)
        udo.U_Remarks = model.U_Remarks;
      if (model.U_Ref2 != null)
        udo.U_Ref2 = model.U_Ref2;
      if (model.U_PostingDate.HasValue)
        udo.U_PostingDate = model.U_PostingDate.Value;
      if (model.U_BaseCode != null)
        udo.U_BaseCode = model.U_BaseCode;
      if (model.U_JrnlRemark != null)
        udo.U_JrnlRemark = model.U_JrnlRemark;
      // User-defined header fields are written after the fixed ones and before any row is touched.
      UDFsToUdo(udo, model, true);
      // A null Lines list counts as empty. Every existing line then counts as missing, so the
      // passes below delete all line rows, together with the employee records and reasons under
      // them.
      if (model.Lines == null)
        model.Lines = new System.Collections.Generic.List<OperationTimeRecordingLines>();
      // linesMasterBean is used both to collect the line numbers that leave the document and,
      // later, to look up existing lines by U_LineNum.
      var linesMasterBean = (udo.Lines as IAdvancedUDOChildBean).IMasterBean.Childs;
      // Employee and reason rows of lines that the model no longer holds are removed with them,
      // unless the model lists them under another line, which they are moved to below.
      var removedLineNums = (from childBean in linesMasterBean
                             where !model.Lines.Any(lines => (childBean as IOperationTimeRecordingLines).U_LineNum == lines.U_LineNum)
                             select (childBean as IOperationTimeRecordingLines).U_LineNum).ToList();
      foreach (int num in (udo.EmployeeTimeRecords as IAdvancedUDOChildBean).IMasterBean.Childs.Where(childBean => removedLineNums.Any(n => n == (childBean as IOperationTimeRecordingEmployeeTimeRecords).U_BaseLine) && !model.Lines.Any(lines => lines.EmployeeTimeRecords != null && lines.EmployeeTimeRecords.Any(employeeTimeRecords => employeeTimeRecords.U_LineNum == (childBean as IOperationTimeRecordingEmployeeTimeRecords).U_LineNum))).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
        udo.EmployeeTimeRecords.DelRowAtPos(num);
      // Reasons are pruned by the same rule and in the same high-to-low order as the employee
      // records above.
      foreach (int num in (udo.Reasons as IAdvancedUDOChildBean).IMasterBean.Childs.Where(childBean => removedLineNums.Any(n => n == (childBean as IOperationTimeRecordingReasons).U_BaseLine) && !model.Lines.Any(lines => lines.Reasons != null && lines.Reasons.Any(reasons => reasons.U_LineNum == (childBean as IOperationTimeRecordingReasons).U_LineNum))).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
        udo.Reasons.DelRowAtPos(num);
      // The line rows themselves go now: those the model no longer lists, and any row IsRowFilled
      // reports as not filled, such as an empty trailing row. Their positions are buffered and
      // deleted from the highest down, as for the child rows.
      foreach (int num in (from childBean in linesMasterBean
                           where !model.Lines.Any(lines => (childBean as IOperationTimeRecordingLines).U_LineNum == lines.U_LineNum)
                              || !(childBean as IAdvancedUDOChildBean).IsRowFilled()
                           select childBean).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
        udo.Lines.DelRowAtPos(num);
      // Model lines are handled in list order. For each one, the line fields are written first,
      // then its employee records, then its reasons.
      model.Lines.ForEach(lines =>
      {
        IOperationTimeRecordingLines linesItem = null;
        // U_LineNum 0 marks a line new to the document. The cursor moves to the last row, and if
        // that row is filled a row is added and the cursor moves onto it. Otherwise the empty last
        // row is reused, so a new line never lands on a filled row.
        if (lines.U_LineNum == 0)
        {
          udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
          if ((udo.Lines as IAdvancedUDOChildBean).IsRowFilled())
          {
            udo.Lines.Add();
            udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
          }
          // udo.Lines itself stands for the row: its properties read and write whichever row is
          // current. The child loops below move only the child cursors, so this line stays current
          // until its fields and U_LineNum have been used.
          linesItem = udo.Lines;
        }
        else
        {
          linesItem = linesMasterBean.FirstOrDefault(childBean => (childBean as IOperationTimeRecordingLines).U_LineNum == lines.U_LineNum) as IOperationTimeRecordingLines;
          if (linesItem == null)
            throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("CylaLia.ProcessForce.API.Documents.OperationTimeRecording.IOperationTimeRecordingLines.U_LineNum", string.Format("{0}", lines.U_LineNum));
        }
        // Each line field is written only when the model sets it. Fields such as U_Yield,
        // U_OprCode, U_RscCode, U_Effort, U_TargetEntry, the three cost fields and U_Closed are
        // read by ToModel but never written here, so model values for them have no effect.
        int? nullable1 = lines.U_BaseEntry;
        if (nullable1.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = linesItem;
          nullable1 = lines.U_BaseEntry;
          int num = nullable1.Value;
          timeRecordingLines.U_BaseEntry = num;
        }
        nullable1 = lines.U_BaseLineNum;
        if (nullable1.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = linesItem;
          nullable1 = lines.U_BaseLineNum;
          int num = nullable1.Value;
          timeRecordingLines.U_BaseLineNum = num;
        }
        if (lines.U_BaseDocNum != null)
          linesItem.U_BaseDocNum = lines.U_BaseDocNum;
        Enums.RecordingTimeType? nullable2 = lines.U_TimeType;
        if (nullable2.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = linesItem;
          nullable2 = lines.U_TimeType;
          Enums.RecordingTimeType timeType = nullable2.Value;
          // The model enum is cast back to the API enum by numeric value, so the two must keep
          // matching numbers.
          timeRecordingLines.U_TimeType = (global::CylaLia.ProcessForce.API.Enumerators.RecordingTimeType)(timeType);
        }
        DateTime? nullable3 = lines.U_StartDate;
        if (nullable3.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = linesItem;
          nullable3 = lines.U_StartDate;
          DateTime dateTime = nullable3.Value;
          timeRecordingLines.U_StartDate = dateTime;
        }
        nullable3 = lines.U_StartTime;
        if (nullable3.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = linesItem;
          nullable3 = lines.U_StartTime;
          DateTime dateTime = nullable3.Value;
          timeRecordingLines.U_StartTime = dateTime;
        }
        nullable3 = lines.U_EndDate;
        if (nullable3.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = linesItem;
          nullable3 = lines.U_EndDate;
          DateTime dateTime = nullable3.Value;
          timeRecordingLines.U_EndDate = dateTime;
        }
        nullable3 = lines.U_EndTime;
        if (nullable3.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = linesItem;
          nullable3 = lines.U_EndTime;
          DateTime dateTime = nullable3.Value;
          timeRecordingLines.U_EndTime = dateTime;
        }
        nullable1 = lines.U_NrOfResources;
        if (nullable1.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = linesItem;
          nullable1 = lines.U_NrOfResources;
          int num = nullable1.Value;
          timeRecordingLines.U_NrOfResources = num;
        }
        TimeSpan? nullable4 = lines.U_WorkingHours;
        if (nullable4.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = linesItem;
          nullable4 = lines.U_WorkingHours;
          TimeSpan timeSpan = nullable4.Value;
          timeRecordingLines.U_WorkingHours = timeSpan;
        }
        double? nullable5 = lines.U_ReceiptedQty;
        if (nullable5.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = linesItem;
          nullable5 = lines.U_ReceiptedQty;
          double local = nullable5.Value;
          timeRecordingLines.U_ReceiptedQty = local;
        }
        nullable5 = lines.U_NetQty;
        if (nullable5.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = linesItem;
          nullable5 = lines.U_NetQty;
          double local = nullable5.Value;
          timeRecordingLines.U_NetQty = local;
        }
        if (lines.U_RelatedType != null)
          linesItem.U_RelatedType = lines.U_RelatedType;
        nullable1 = lines.U_RelatedEntry;
        if (nullable1.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = linesItem;
          nullable1 = lines.U_RelatedEntry;
          int num = nullable1.Value;
          timeRecordingLines.U_RelatedEntry = num;
        }
        nullable1 = lines.U_RelatedLine;
        if (nullable1.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = linesItem;
          nullable1 = lines.U_RelatedLine;
          int num = nullable1.Value;
          timeRecordingLines.U_RelatedLine = num;
        }
        if (lines.U_Remarks != null)
          linesItem.U_Remarks = lines.U_Remarks;
        if (lines.U_AcctCode != null)
          linesItem.U_AcctCode = lines.U_AcctCode;
        if (lines.U_Project != null)
          linesItem.U_Project = lines.U_Project;
        if (lines.U_OcrCode != null)
          linesItem.U_OcrCode = lines.U_OcrCode;
        if (lines.U_OcrCode2 != null)
          linesItem.U_OcrCode2 = lines.U_OcrCode2;
        if (lines.U_OcrCode3 != null)
          linesItem.U_OcrCode3 = lines.U_OcrCode3;
        if (lines.U_OcrCode4 != null)
          linesItem.U_OcrCode4 = lines.U_OcrCode4;
        if (lines.U_OcrCode5 != null)
          linesItem.U_OcrCode5 = lines.U_OcrCode5;
        nullable5 = lines.U_ScrapQty;
        if (nullable5.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = linesItem;
          nullable5 = lines.U_ScrapQty;
          double local = nullable5.Value;
          timeRecordingLines.U_ScrapQty = local;
        }
        nullable5 = lines.U_ReworkQty;
        if (nullable5.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = linesItem;
          nullable5 = lines.U_ReworkQty;
          double local = nullable5.Value;
          timeRecordingLines.U_ReworkQty = local;
        }
        Enums.YesNoType? nullable6 = lines.U_CloseTask;
        if (nullable6.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = linesItem;
          nullable6 = lines.U_CloseTask;
          Enums.YesNoType yesNo = nullable6.Value;
          // Close-task and is-cleared flags convert between the two YesNoType enums by numeric
          // value, as in ToModel.
          timeRecordingLines.U_CloseTask = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(yesNo);
        }
        nullable6 = lines.U_IsCleared;
        if (nullable6.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = linesItem;
          nullable6 = lines.U_IsCleared;
          Enums.YesNoType yesNo = nullable6.Value;
          timeRecordingLines.U_IsCleared = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(yesNo);
        }
        // User-defined line fields go through linesItem, which is either the cursor row or the row
        // found by U_LineNum.
        UDFsToUdo(linesItem, lines, true);
        // A null employee list counts as empty, so the deletion pass below removes every record
        // under this line.
        if (lines.EmployeeTimeRecords == null)
          lines.EmployeeTimeRecords = new System.Collections.Generic.List<OperationTimeRecordingEmployeeTimeRecords>();
        var employeeTimeRecordsMasterBean = (udo.EmployeeTimeRecords as IAdvancedUDOChildBean).IMasterBean.Childs;
        foreach (int num in (from childBean in employeeTimeRecordsMasterBean
                             where (childBean as IOperationTimeRecordingEmployeeTimeRecords).U_BaseLine == linesItem.U_LineNum
                             where !lines.EmployeeTimeRecords.Any(employeeTimeRecords => (childBean as IOperationTimeRecordingEmployeeTimeRecords).U_LineNum == employeeTimeRecords.U_LineNum)
                                || !(childBean as IAdvancedUDOChildBean).IsRowFilled()
                             select childBean).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
          udo.EmployeeTimeRecords.DelRowAtPos(num);
        lines.EmployeeTimeRecords.ForEach(employeeTimeRecords =>
        {
          IOperationTimeRecordingEmployeeTimeRecords employeeTimeRecordsItem = null;
          // U_LineNum 0 marks a new record. It is placed by the same rule as new lines: the last
          // row is reused if empty, otherwise a row is added.
          if (employeeTimeRecords.U_LineNum == 0)
          {
            udo.EmployeeTimeRecords.SetCurrentLine(udo.EmployeeTimeRecords.Count - 1);
            if ((udo.EmployeeTimeRecords as IAdvancedUDOChildBean).IsRowFilled())
            {
              udo.EmployeeTimeRecords.Add();
              udo.EmployeeTimeRecords.SetCurrentLine(udo.EmployeeTimeRecords.Count - 1);
            }
            employeeTimeRecordsItem = udo.EmployeeTimeRecords;
          }
          else
          {
            // A non-zero U_LineNum is searched among all employee records, not only those under
            // this line, so a record filed under another line can be found. If none matches,
            // NotFoundException is raised.
            employeeTimeRecordsItem = employeeTimeRecordsMasterBean.FirstOrDefault(childBean => (childBean as IOperationTimeRecordingEmployeeTimeRecords).U_LineNum == employeeTimeRecords.U_LineNum) as IOperationTimeRecordingEmployeeTimeRecords;
            if (employeeTimeRecordsItem == null)
              throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("CylaLia.ProcessForce.API.Documents.OperationTimeRecording.IOperationTimeRecordingEmployeeTimeRecords.U_LineNum", string.Format("{0}", employeeTimeRecords.U_LineNum));
          }
          // U_BaseLine is set for each record, whether new or found. This links new records to
          // this line and moves a record found under another line to this one.
          employeeTimeRecordsItem.U_BaseLine = linesItem.U_LineNum;
          // Record fields follow the partial-update pattern: set values overwrite, and unset ones
          // keep the stored data.
          if (employeeTimeRecords.U_EmplID.HasValue)
            employeeTimeRecordsItem.U_EmplID = employeeTimeRecords.U_EmplID.Value;
          if (employeeTimeRecords.U_DateFrom.HasValue)
            employeeTimeRecordsItem.U_DateFrom = employeeTimeRecords.U_DateFrom.Value;
          if (employeeTimeRecords.U_TimeFrom.HasValue)
            employeeTimeRecordsItem.U_TimeFrom = employeeTimeRecords.U_TimeFrom.Value;
          if (employeeTimeRecords.U_DateTo.HasValue)
            employeeTimeRecordsItem.U_DateTo = employeeTimeRecords.U_DateTo.Value;
          if (employeeTimeRecords.U_TimeTo.HasValue)
            employeeTimeRecordsItem.U_TimeTo = employeeTimeRecords.U_TimeTo.Value;
          if (employeeTimeRecords.U_TeamCode != null)
            employeeTimeRecordsItem.U_TeamCode = employeeTimeRecords.U_TeamCode;
          UDFsToUdo(employeeTimeRecordsItem, employeeTimeRecords, true);
        });
        // A null reason list counts as empty, so every reason under this line is deleted below.
        if (lines.Reasons == null)
          lines.Reasons = new System.Collections.Generic.List<OperationTimeRecordingReasons>();
        var reasonsMasterBean = (udo.Reasons as IAdvancedUDOChildBean).IMasterBean.Childs;
        // Reasons under this line that the model line does not list, or that are not filled, are
        // deleted from the highest position down, as for employee records.
        foreach (int num in (from childBean in reasonsMasterBean
                             where (childBean as IOperationTimeRecordingReasons).U_BaseLine == linesItem.U_LineNum
                             where !lines.Reasons.Any(reasons => (childBean as IOperationTimeRecordingReasons).U_LineNum == reasons.U_LineNum)
                                || !(childBean as IAdvancedUDOChildBean).IsRowFilled()
                             select childBean).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
          udo.Reasons.DelRowAtPos(num);
        lines.Reasons.ForEach(reasons =>
        {
          IOperationTimeRecordingReasons reasonsItem = null;
          // U_LineNum 0 adds a reason by reusing an empty last row or adding a row after a filled
          // one.
          if (reasons.U_LineNum == 0)
          {
            udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);
            if ((udo.Reasons as IAdvancedUDOChildBean).IsRowFilled())
            {
              udo.Reasons.Add();
              udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);
            }
            reasonsItem = udo.Reasons;
          }
          else
          {
            // A non-zero number is searched among all reasons of the document. If none matches,
            // NotFoundException is raised and the update stops.
            reasonsItem = reasonsMasterBean.FirstOrDefault(childBean => (childBean as IOperationTimeRecordingReasons).U_LineNum == reasons.U_LineNum) as IOperationTimeRecordingReasons;
            if (reasonsItem == null)
              throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("CylaLia.ProcessForce.API.Documents.OperationTimeRecording.IOperationTimeRecordingReasons.U_LineNum", string.Format("{0}", reasons.U_LineNum));
          }
          // The reason is linked to this line by U_BaseLine, the key ToModel uses to nest it.
          reasonsItem.U_BaseLine = linesItem.U_LineNum;
          if (reasons.U_ReasonType != null)
            reasonsItem.U_ReasonType = reasons.U_ReasonType;
          if (reasons.U_ReasonCode != null)
            reasonsItem.U_ReasonCode = reasons.U_ReasonCode;
          if (reasons.U_Remarks != null)
            reasonsItem.U_Remarks = reasons.U_Remarks;
          if (reasons.U_Qty.HasValue)
            reasonsItem.U_Qty = reasons.U_Qty.Value;
          UDFsToUdo(reasonsItem, reasons, true);
        });
      });
      // The same object that was passed in is returned, changed in place.
      return udo;
    }

    /// <summary>
    /// Fills a newly created API object from a model. Header fields are copied with the same
    /// set-only rule as Update. Unlike Update, it never matches rows by U_LineNum: every model
    /// line, employee record and reason is written to a new or reused last row, and the model's
    /// U_LineNum values are never read.
    /// </summary>
    public override IOperationTimeRecording FillNew(IOperationTimeRecording udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording.OperationTimeRecording model)
    {
      if (model.Series.HasValue)
        udo.Series = model.Series.Value;
      if (model.U_PFVersion != null)
        udo.U_PFVersion = model.U_PFVersion;
      if (model.U_PFDBVersion != null)
        udo.U_PFDBVersion = model.U_PFDBVersion;
      if (model.U_DocDate.HasValue)
        udo.U_DocDate = model.U_DocDate.Value;
      if (model.U_Remarks != null)
        udo.U_Remarks = model.U_Remarks;
      if (model.U_Ref2 != null)
        udo.U_Ref2 = model.U_Ref2;
      if (model.U_PostingDate.HasValue)
        udo.U_PostingDate = model.U_PostingDate.Value;
      if (model.U_BaseCode != null)
        udo.U_BaseCode = model.U_BaseCode;
      if (model.U_JrnlRemark != null)
        udo.U_JrnlRemark = model.U_JrnlRemark;
      // User-defined header fields are copied before any line row is written.
      UDFsToUdo(udo, model, true);
      // A null Lines list counts as empty. No lines are then written, and rows are deleted only if
      // WithDefauls is false.
      if (model.Lines == null)
        model.Lines = new System.Collections.Generic.List<OperationTimeRecordingLines>();
      var linesMasterBean = (udo.Lines as IAdvancedUDOChildBean).IMasterBean.Childs;
      // WithDefauls decides what happens to rows the new object already holds. False deletes them
      // all, from the highest position down. True keeps them and places the model lines after
      // them, or in an empty last row. The flag is read through .Value, so it has to be set before
      // this method is called.
      if (!model.WithDefauls.Value)
      {
        foreach (int num in linesMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
          udo.Lines.DelRowAtPos(num);
      }
      model.Lines.ForEach(lines =>
      {
        // The cursor is placed on the last row and a row is added if that one is filled. The
        // cursor then stays on this row for the whole body, so every udo.Lines read and write
        // below refers to this line. That includes the U_LineNum used to link its children.
        udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
        if ((udo.Lines as IAdvancedUDOChildBean).IsRowFilled())
        {
          udo.Lines.Add();
          udo.Lines.SetCurrentLine(udo.Lines.Count - 1);
        }
        // Line fields are written only when the model sets them, with the same field set and enum
        // casts as in Update.
        int? nullable1 = lines.U_BaseEntry;
        if (nullable1.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = udo.Lines;
          nullable1 = lines.U_BaseEntry;
          int num = nullable1.Value;
          timeRecordingLines.U_BaseEntry = num;
        }
        nullable1 = lines.U_BaseLineNum;
        if (nullable1.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = udo.Lines;
          nullable1 = lines.U_BaseLineNum;
          int num = nullable1.Value;
          timeRecordingLines.U_BaseLineNum = num;
        }
        if (lines.U_BaseDocNum != null)
          udo.Lines.U_BaseDocNum = lines.U_BaseDocNum;
        Enums.RecordingTimeType? nullable2 = lines.U_TimeType;
        if (nullable2.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = udo.Lines;
          nullable2 = lines.U_TimeType;
          Enums.RecordingTimeType timeType = nullable2.Value;
          timeRecordingLines.U_TimeType = (global::CylaLia.ProcessForce.API.Enumerators.RecordingTimeType)(timeType);
        }
        DateTime? nullable3 = lines.U_StartDate;
        if (nullable3.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = udo.Lines;
          nullable3 = lines.U_StartDate;
          DateTime dateTime = nullable3.Value;
          timeRecordingLines.U_StartDate = dateTime;
        }
        nullable3 = lines.U_StartTime;
        if (nullable3.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = udo.Lines;
          nullable3 = lines.U_StartTime;
          DateTime dateTime = nullable3.Value;
          timeRecordingLines.U_StartTime = dateTime;
        }
        nullable3 = lines.U_EndDate;
        if (nullable3.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = udo.Lines;
          nullable3 = lines.U_EndDate;
          DateTime dateTime = nullable3.Value;
          timeRecordingLines.U_EndDate = dateTime;
        }
        nullable3 = lines.U_EndTime;
        if (nullable3.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = udo.Lines;
          nullable3 = lines.U_EndTime;
          DateTime dateTime = nullable3.Value;
          timeRecordingLines.U_EndTime = dateTime;
        }
        nullable1 = lines.U_NrOfResources;
        if (nullable1.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = udo.Lines;
          nullable1 = lines.U_NrOfResources;
          int num = nullable1.Value;
          timeRecordingLines.U_NrOfResources = num;
        }
        TimeSpan? nullable4 = lines.U_WorkingHours;
        if (nullable4.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = udo.Lines;
          nullable4 = lines.U_WorkingHours;
          TimeSpan timeSpan = nullable4.Value;
          timeRecordingLines.U_WorkingHours = timeSpan;
        }
        double? nullable5 = lines.U_ReceiptedQty;
        if (nullable5.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = udo.Lines;
          nullable5 = lines.U_ReceiptedQty;
          double local = nullable5.Value;
          timeRecordingLines.U_ReceiptedQty = local;
        }
        nullable5 = lines.U_NetQty;
        if (nullable5.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = udo.Lines;
          nullable5 = lines.U_NetQty;
          double local = nullable5.Value;
          timeRecordingLines.U_NetQty = local;
        }
        if (lines.U_RelatedType != null)
          udo.Lines.U_RelatedType = lines.U_RelatedType;
        nullable1 = lines.U_RelatedEntry;
        if (nullable1.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = udo.Lines;
          nullable1 = lines.U_RelatedEntry;
          int num = nullable1.Value;
          timeRecordingLines.U_RelatedEntry = num;
        }
        nullable1 = lines.U_RelatedLine;
        if (nullable1.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = udo.Lines;
          nullable1 = lines.U_RelatedLine;
          int num = nullable1.Value;
          timeRecordingLines.U_RelatedLine = num;
        }
        if (lines.U_Remarks != null)
          udo.Lines.U_Remarks = lines.U_Remarks;
        if (lines.U_AcctCode != null)
          udo.Lines.U_AcctCode = lines.U_AcctCode;
        if (lines.U_Project != null)
          udo.Lines.U_Project = lines.U_Project;
        if (lines.U_OcrCode != null)
          udo.Lines.U_OcrCode = lines.U_OcrCode;
        if (lines.U_OcrCode2 != null)
          udo.Lines.U_OcrCode2 = lines.U_OcrCode2;
        if (lines.U_OcrCode3 != null)
          udo.Lines.U_OcrCode3 = lines.U_OcrCode3;
        if (lines.U_OcrCode4 != null)
          udo.Lines.U_OcrCode4 = lines.U_OcrCode4;
        if (lines.U_OcrCode5 != null)
          udo.Lines.U_OcrCode5 = lines.U_OcrCode5;
        nullable5 = lines.U_ScrapQty;
        if (nullable5.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = udo.Lines;
          nullable5 = lines.U_ScrapQty;
          double local = nullable5.Value;
          timeRecordingLines.U_ScrapQty = local;
        }
        nullable5 = lines.U_ReworkQty;
        if (nullable5.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = udo.Lines;
          nullable5 = lines.U_ReworkQty;
          double local = nullable5.Value;
          timeRecordingLines.U_ReworkQty = local;
        }
        Enums.YesNoType? nullable6 = lines.U_CloseTask;
        if (nullable6.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = udo.Lines;
          nullable6 = lines.U_CloseTask;
          Enums.YesNoType yesNo = nullable6.Value;
          timeRecordingLines.U_CloseTask = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(yesNo);
        }
        nullable6 = lines.U_IsCleared;
        if (nullable6.HasValue)
        {
          IOperationTimeRecordingLines timeRecordingLines = udo.Lines;
          nullable6 = lines.U_IsCleared;
          Enums.YesNoType yesNo = nullable6.Value;
          timeRecordingLines.U_IsCleared = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(yesNo);
        }
        // User-defined fields of the line are written through the cursor row.
        UDFsToUdo(udo.Lines, lines, true);
        // A null employee list counts as empty, so no records are added for this line.
        if (lines.EmployeeTimeRecords == null)
          lines.EmployeeTimeRecords = new System.Collections.Generic.List<OperationTimeRecordingEmployeeTimeRecords>();
        var employeeTimeRecordsMasterBean = (udo.EmployeeTimeRecords as IAdvancedUDOChildBean).IMasterBean.Childs;
        // This per-line flag works apart from the document-level WithDefauls. False deletes the
        // records already linked to the current row's U_LineNum before the model's records are
        // added, and true keeps them.
        if (!lines.WithDefauls.Value)
        {
          foreach (int num in employeeTimeRecordsMasterBean.Where(childBean => (childBean as IOperationTimeRecordingEmployeeTimeRecords).U_BaseLine == udo.Lines.U_LineNum).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            udo.EmployeeTimeRecords.DelRowAtPos(num);
        }
        lines.EmployeeTimeRecords.ForEach(employeeTimeRecords =>
        {
          // Each model record gets the empty last row if there is one, or a newly added row after
          // a filled one.
          udo.EmployeeTimeRecords.SetCurrentLine(udo.EmployeeTimeRecords.Count - 1);
          if ((udo.EmployeeTimeRecords as IAdvancedUDOChildBean).IsRowFilled())
          {
            udo.EmployeeTimeRecords.Add();
            udo.EmployeeTimeRecords.SetCurrentLine(udo.EmployeeTimeRecords.Count - 1);
          }
          // The record is linked to the line by copying the current line row's U_LineNum into
          // U_BaseLine. ToModel uses this same key to nest the record.
          udo.EmployeeTimeRecords.U_BaseLine = udo.Lines.U_LineNum;
          // Record fields are copied only when set, as in Update.
          int? nullable = employeeTimeRecords.U_EmplID;
          if (nullable.HasValue)
          {
            IOperationTimeRecordingEmployeeTimeRecords employeeTimeRecords1 = udo.EmployeeTimeRecords;
            nullable = employeeTimeRecords.U_EmplID;
            int num = nullable.Value;
            employeeTimeRecords1.U_EmplID = num;
          }
          DateTime? nullable7 = employeeTimeRecords.U_DateFrom;
          if (nullable7.HasValue)
          {
            IOperationTimeRecordingEmployeeTimeRecords employeeTimeRecords1 = udo.EmployeeTimeRecords;
            nullable7 = employeeTimeRecords.U_DateFrom;
            DateTime dateTime = nullable7.Value;
            employeeTimeRecords1.U_DateFrom = dateTime;
          }
          nullable7 = employeeTimeRecords.U_TimeFrom;
          if (nullable7.HasValue)
          {
            IOperationTimeRecordingEmployeeTimeRecords employeeTimeRecords1 = udo.EmployeeTimeRecords;
            nullable7 = employeeTimeRecords.U_TimeFrom;
            DateTime dateTime = nullable7.Value;
            employeeTimeRecords1.U_TimeFrom = dateTime;
          }
          nullable7 = employeeTimeRecords.U_DateTo;
          if (nullable7.HasValue)
          {
            IOperationTimeRecordingEmployeeTimeRecords employeeTimeRecords1 = udo.EmployeeTimeRecords;
            nullable7 = employeeTimeRecords.U_DateTo;
            DateTime dateTime = nullable7.Value;
            employeeTimeRecords1.U_DateTo = dateTime;
          }
          nullable7 = employeeTimeRecords.U_TimeTo;
          if (nullable7.HasValue)
          {
            IOperationTimeRecordingEmployeeTimeRecords employeeTimeRecords1 = udo.EmployeeTimeRecords;
            nullable7 = employeeTimeRecords.U_TimeTo;
            DateTime dateTime = nullable7.Value;
            employeeTimeRecords1.U_TimeTo = dateTime;
          }
          if (employeeTimeRecords.U_TeamCode != null)
            udo.EmployeeTimeRecords.U_TeamCode = employeeTimeRecords.U_TeamCode;
          UDFsToUdo(udo.EmployeeTimeRecords, employeeTimeRecords, true);
        });
        // A null reason list counts as empty, so no reasons are added for this line.
        if (lines.Reasons == null)
          lines.Reasons = new System.Collections.Generic.List<OperationTimeRecordingReasons>();
        var reasonsMasterBean = (udo.Reasons as IAdvancedUDOChildBean).IMasterBean.Childs;
        // With the line's WithDefauls false, reasons already linked to this line are deleted from
        // the highest position down before the model's reasons are added.
        if (!lines.WithDefauls.Value)
        {
          foreach (int num in reasonsMasterBean.Where(childBean => (childBean as IOperationTimeRecordingReasons).U_BaseLine == udo.Lines.U_LineNum).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            udo.Reasons.DelRowAtPos(num);
        }
        lines.Reasons.ForEach(reasons =>
        {
          // Reasons are placed with the same reuse-or-add rule as lines and employee records.
          udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);
          if ((udo.Reasons as IAdvancedUDOChildBean).IsRowFilled())
          {
            udo.Reasons.Add();
            udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);
          }
          // Linking through U_BaseLine lets ToModel nest this reason under the current line.
          udo.Reasons.U_BaseLine = udo.Lines.U_LineNum;
          if (reasons.U_ReasonType != null)
            udo.Reasons.U_ReasonType = reasons.U_ReasonType;
          if (reasons.U_ReasonCode != null)
            udo.Reasons.U_ReasonCode = reasons.U_ReasonCode;
          if (reasons.U_Remarks != null)
            udo.Reasons.U_Remarks = reasons.U_Remarks;
          if (reasons.U_Qty.HasValue)
            udo.Reasons.U_Qty = reasons.U_Qty.Value;
          UDFsToUdo(udo.Reasons, reasons, true);
        });
      });
      // The same object that was passed in is returned, filled in place.
      return udo;
    }
  }
}
