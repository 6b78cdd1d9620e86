/*
 * Converts an NCMR transaction between its business-object interface (INcmrTransaction, with the
 * three child row sets Defects, Reasons and Attachments) and the plain NcmrTransaction model.
 * ToModel reads the header and every filled child row into a new model. Update merges a model into
 * an existing object: rows are matched by U_LineNum, rows the model omits are deleted, and line
 * number 0 means append. FillNew and FillNewExtended populate a new object, optionally clearing
 * its default rows first; the extended variant also carries over system fields and line numbers.
 * Every method hands the remaining fields to the base class's UDFsToModel or UDFsToUdo.
 */
using System.Linq;
using CylaLia.ProcessForce.API.Documents.QualityControl.NcmrTransaction;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.NcmrTransaction
{
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.NcmrTransaction;

    /// <summary>
    /// The generic arguments bind the base serializer to the model type and the interface it is
    /// mapped from and to.
    /// </summary>
    public class NcmrTransactionSerializer : ProcessForceUdoBeanSerializer<NcmrTransaction, INcmrTransaction>
    {
        /// <summary>
        /// Reads the object only. Child rows are copied in their enumeration order, and rows whose
        /// IsRowFilled is false are skipped.
        /// </summary>
        public override NcmrTransaction ToModel(INcmrTransaction udo)
        {
            // The header copy includes the read-only system fields. Update does not write these
            // back; only FillNewExtended does.
            var model = new NcmrTransaction
            {
                DocEntry = udo.DocEntry,
                DocNum = udo.DocNum,
                Period = udo.Period,
                Instance = udo.Instance,
                Series = udo.Series,
                Object = udo.Object,
                LogInst = udo.LogInst,
                UserSign = udo.UserSign,
                Status = udo.Status,

                U_PFVersion = udo.U_PFVersion,
                U_PFDBVersion = udo.U_PFDBVersion,
                U_NcmrNo = udo.U_NcmrNo,
                U_QcTestNo = udo.U_QcTestNo,
                U_NcmrCrtCode = udo.U_NcmrCrtCode,
                U_Status = udo.U_Status,
                U_Created = udo.U_Created,
                U_Started = udo.U_Started,
                U_OnHold = udo.U_OnHold,
                U_Closed = udo.U_Closed,
                U_Remarks = udo.U_Remarks,
                U_CorrAction = udo.U_CorrAction,
                U_ContAction = udo.U_ContAction,
                U_RecAction = udo.U_RecAction,
                U_PurItems = udo.U_PurItems,
                U_ManItems = udo.U_ManItems,
                U_Notes = udo.U_Notes,
            };

            // Runs after the named fields are set, so anything it writes into the model follows
            // the explicit copies above.
            UDFsToModel(udo, model);

            // The child lists are always replaced with new lists, so a model from ToModel never
            // has a null Defects, Reasons or Attachments list, even when the object has no filled
            // rows.
            model.Defects = new System.Collections.Generic.List<NcmrTransactionDefects>();
            // The cast to IAdvancedUDOChildBean exposes IsRowFilled, which drops the empty rows.
            // ToList is there only because ForEach is a List method.
            udo.Defects.Where(udoDefects => (udoDefects as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)
                .IsRowFilled()).ToList().ForEach(udoDefects =>
            {
                // The row is added to the list before its fields are set. The list holds the
                // reference, so the order in the output does not depend on when the fields are
                // filled.
                var i = new NcmrTransactionDefects();
                model.Defects.Add(i);

                // Only the defect's own fields are read here. Unlike reasons and attachments,
                // LogInst is not copied for defects.
                i.U_NcmrNo = udoDefects.U_NcmrNo;
                i.U_DefCode = udoDefects.U_DefCode;

                i.U_LineNum = udoDefects.U_LineNum;

                UDFsToModel(udoDefects, i);
            });
            model.Reasons = new System.Collections.Generic.List<NcmrTransactionReasons>();
            // Same filtering as for defects. Only filled reason rows reach the model.
            udo.Reasons.Where(udoReasons => (udoReasons as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)
                .IsRowFilled()).ToList().ForEach(udoReasons =>
            {
                var i = new NcmrTransactionReasons();
                model.Reasons.Add(i);

                // LogInst is copied for reasons, unlike for defects.
                i.LogInst = udoReasons.LogInst;
                i.U_NcmrNo = udoReasons.U_NcmrNo;
                i.U_NcmrRsnCode = udoReasons.U_NcmrRsnCode;

                i.U_LineNum = udoReasons.U_LineNum;

                UDFsToModel(udoReasons, i);
            });
            model.Attachments = new System.Collections.Generic.List<NcmrTransactionAttachments>();
            // Same filtering for attachments. Each filled row becomes one model attachment, with
            // its path, file name and date.
            udo.Attachments.Where(udoAttachments => (udoAttachments as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)
                .IsRowFilled()).ToList().ForEach(udoAttachments =>
            {
                var i = new NcmrTransactionAttachments();
                model.Attachments.Add(i);

                i.LogInst = udoAttachments.LogInst;
                i.U_Path = udoAttachments.U_Path;
                i.U_FullPath = udoAttachments.U_FullPath;
                i.U_FileName = udoAttachments.U_FileName;
                i.U_AttDate = udoAttachments.U_AttDate;

                i.U_LineNum = udoAttachments.U_LineNum;

                UDFsToModel(udoAttachments, i);
            });
            // The model reflects the object at the time of the call. Later changes to the object
            // are not copied into it.
            return model;
        }

        /// <summary>
        /// Merges a model into an existing object. A header field is written only when its model
        /// value is non-null, so null means keep the current value. Child rows are then reconciled
        /// by U_LineNum: unmatched or empty rows are deleted, a line number of 0 appends a row, and
        /// any other number must match an existing row.
        /// </summary>
        public override INcmrTransaction Update(INcmrTransaction udo, NcmrTransaction model)
        {
            // The casts unwrap the nullable model values. The null check guarantees each cast
            // never sees null.
            if (model.Series != null)
                udo.Series = (int)model.Series;
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_NcmrNo != null)
                udo.U_NcmrNo = (int)model.U_NcmrNo;
            if (model.U_QcTestNo != null)
                udo.U_QcTestNo = (int)model.U_QcTestNo;
            if (model.U_NcmrCrtCode != null)
                udo.U_NcmrCrtCode = model.U_NcmrCrtCode;
            if (model.U_Status != null)
                udo.U_Status = model.U_Status;
            if (model.U_Created != null)
                udo.U_Created = (System.DateTime)model.U_Created;
            if (model.U_Started != null)
                udo.U_Started = (System.DateTime)model.U_Started;
            if (model.U_OnHold != null)
                udo.U_OnHold = (System.DateTime)model.U_OnHold;
            if (model.U_Closed != null)
                udo.U_Closed = (System.DateTime)model.U_Closed;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            if (model.U_CorrAction != null)
                udo.U_CorrAction = model.U_CorrAction;
            if (model.U_ContAction != null)
                udo.U_ContAction = model.U_ContAction;
            if (model.U_RecAction != null)
                udo.U_RecAction = model.U_RecAction;
            if (model.U_PurItems != null)
                udo.U_PurItems = model.U_PurItems;
            if (model.U_ManItems != null)
                udo.U_ManItems = model.U_ManItems;
            if (model.U_Notes != null)
                udo.U_Notes = model.U_Notes;

            // Header fields are finished before any child row is touched, because the child steps
            // below move the row cursors.
            UDFsToUdo(udo, model, true);

            // A null list is treated as empty, which makes the next step delete every existing
            // defect row. It also leaves the model with an empty list instead of null.
            if (model.Defects == null)
                model.Defects = new System.Collections.Generic.List<NcmrTransactionDefects>();

            // Childs gives the individual row objects, read through the master bean. These are
            // used for matching by line number and for reading each row's CurrentPosition.
            var defectsMasterBean = (udo.Defects as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean
                .Childs;
            foreach (var i in defectsMasterBean.Where(childBean => model.Defects.Any(defects =>
                    ((childBean as INcmrTransactionDefects)).U_LineNum == defects.U_LineNum) == false ||
                (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled() == false).Select(i =>
                (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(
                    i => i))
                udo.Defects.DelRowAtPos(i);
            // Model rows are applied in list order. If one fails, the rows before it have already
            // been written to the object.
            model.Defects.ForEach(defects =>
            {
                CylaLia.ProcessForce.API.Documents.QualityControl.NcmrTransaction.INcmrTransactionDefects target =
                    null;

                // A line number of 0 marks a new row. It is written into the last row if that row
                // is empty; otherwise a row is added.
                if (defects.U_LineNum == 0)
                {
                    // Selects the last row so its filled state can be checked. Writes through
                    // udo.Defects afterwards address this selected row.
                    udo.Defects.SetCurrentLine(udo.Defects.Count - 1);

                    // Reuses a trailing empty row instead of leaving it blank behind a new one.
                    // Example: with rows [filled, empty], the empty row takes the data and no row
                    // is added.
                    if ((udo.Defects as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Defects.Add();
                        udo.Defects.SetCurrentLine(udo.Defects.Count - 1);
                    }

                    // The collection itself is the target, because its selected line is now the
                    // row to fill.
                    target = udo.Defects;
                }
                else
                {
                    // Non-zero line numbers are looked up among the existing rows. The first row
                    // with an equal U_LineNum wins.
                    target =
                        defectsMasterBean.FirstOrDefault(childBean => ((childBean as INcmrTransactionDefects)).U_LineNum == defects.U_LineNum)
                            as INcmrTransactionDefects;

                    // An unknown line number stops the merge. The exception names the line-number
                    // field and the value that was not found.
                    if (target == null)
                        throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException(
                            "CylaLia.ProcessForce.API.Documents.QualityControl.NcmrTransaction.INcmrTransactionDefects.U_LineNum",
                            $"{defects.U_LineNum}");
                }

                // The same null-means-unchanged rule as the header applies to each row field.
                if (defects.U_NcmrNo != null) target.U_NcmrNo = (int)defects.U_NcmrNo;
                if (defects.U_DefCode != null) target.U_DefCode = defects.U_DefCode;

                UDFsToUdo(target, defects, true);
            });

            // Reasons follow the defects pattern exactly. A null list deletes every existing
            // reason row.
            if (model.Reasons == null)
                model.Reasons = new System.Collections.Generic.List<NcmrTransactionReasons>();

            var reasonsMasterBean = (udo.Reasons as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean
                .Childs;
            // Deletes reason rows that have no matching model line number or are not filled, from
            // the highest position down.
            foreach (var i in reasonsMasterBean.Where(childBean => model.Reasons.Any(reasons =>
                    ((childBean as INcmrTransactionReasons)).U_LineNum == reasons.U_LineNum) == false ||
                (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled() == false).Select(i =>
                (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(
                    i => i))
                udo.Reasons.DelRowAtPos(i);
            // Each model reason either appends a row (line number 0) or updates the row with its
            // line number.
            model.Reasons.ForEach(reasons =>
            {
                CylaLia.ProcessForce.API.Documents.QualityControl.NcmrTransaction.INcmrTransactionReasons target =
                    null;

                // The append path reuses a trailing empty row, as for defects.
                if (reasons.U_LineNum == 0)
                {
                    udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);

                    if ((udo.Reasons as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Reasons.Add();
                        udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);
                    }

                    target = udo.Reasons;
                }
                else
                {
                    // The lookup runs on the rows left after the deletions above. A model line
                    // that was never on the object therefore fails here.
                    target =
                        reasonsMasterBean.FirstOrDefault(childBean => ((childBean as INcmrTransactionReasons)).U_LineNum == reasons.U_LineNum)
                            as INcmrTransactionReasons;

                    // Thrown for a non-zero reason line number that matches no row.
                    if (target == null)
                        throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException(
                            "CylaLia.ProcessForce.API.Documents.QualityControl.NcmrTransaction.INcmrTransactionReasons.U_LineNum",
                            $"{reasons.U_LineNum}");
                }

                if (reasons.U_NcmrNo != null) target.U_NcmrNo = (int)reasons.U_NcmrNo;
                if (reasons.U_NcmrRsnCode != null) target.U_NcmrRsnCode = reasons.U_NcmrRsnCode;

                UDFsToUdo(target, reasons, true);
            });

            // Attachments are reconciled the same way. A null or empty list removes every
            // attachment row.
            if (model.Attachments == null)
                model.Attachments = new System.Collections.Generic.List<NcmrTransactionAttachments>();

            var attachmentsMasterBean = (udo.Attachments as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)
                .IMasterBean.Childs;
            // Deletion uses the same rule and the same highest-first order as for defects and
            // reasons.
            foreach (var i in attachmentsMasterBean.Where(childBean => model.Attachments.Any(attachments =>
                    ((childBean as INcmrTransactionAttachments)).U_LineNum == attachments.U_LineNum) == false ||
                (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled() == false).Select(i =>
                (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(
                    i => i))
                udo.Attachments.DelRowAtPos(i);
            model.Attachments.ForEach(attachments =>
            {
                CylaLia.ProcessForce.API.Documents.QualityControl.NcmrTransaction.INcmrTransactionAttachments target =
                    null;

                // A zero line number appends an attachment, or fills the trailing empty row.
                if (attachments.U_LineNum == 0)
                {
                    udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);

                    if ((udo.Attachments as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Attachments.Add();
                        udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                    }

                    target = udo.Attachments;
                }
                else
                {
                    target =
                        attachmentsMasterBean.FirstOrDefault(childBean => ((childBean as INcmrTransactionAttachments)).U_LineNum == attachments.U_LineNum)
                            as INcmrTransactionAttachments;

                    // Thrown for a non-zero attachment line number that matches no row.
                    if (target == null)
                        throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException(
                            "CylaLia.ProcessForce.API.Documents.QualityControl.NcmrTransaction.INcmrTransactionAttachments.U_LineNum",
                            $"{attachments.U_LineNum}");
                }

                // Only non-null attachment fields overwrite the row. A null keeps the stored path,
                // name or date.
                if (attachments.U_Path != null) target.U_Path = attachments.U_Path;
                if (attachments.U_FullPath != null) target.U_FullPath = attachments.U_FullPath;
                if (attachments.U_FileName != null) target.U_FileName = attachments.U_FileName;
                if (attachments.U_AttDate != null) target.U_AttDate = (System.DateTime)attachments.U_AttDate;

                UDFsToUdo(target, attachments, true);
            });
            // Returns the same object it was given, now modified.
            return udo;
        }

        /// <summary>
        /// Fills a new object from a model. Header fields follow the null-means-skip rule, and
        /// every model child row is appended; line numbers are ignored. System fields and line
        /// numbers are not set here; see FillNewExtended.
        /// </summary>
        public override INcmrTransaction FillNew(INcmrTransaction udo, NcmrTransaction model)
        {
            if (model.Series != null)
                udo.Series = (int)model.Series;
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_NcmrNo != null)
                udo.U_NcmrNo = (int)model.U_NcmrNo;
            if (model.U_QcTestNo != null)
                udo.U_QcTestNo = (int)model.U_QcTestNo;
            if (model.U_NcmrCrtCode != null)
                udo.U_NcmrCrtCode = model.U_NcmrCrtCode;
            if (model.U_Status != null)
                udo.U_Status = model.U_Status;
            if (model.U_Created != null)
                udo.U_Created = (System.DateTime)model.U_Created;
            if (model.U_Started != null)
                udo.U_Started = (System.DateTime)model.U_Started;
            if (model.U_OnHold != null)
                udo.U_OnHold = (System.DateTime)model.U_OnHold;
            if (model.U_Closed != null)
                udo.U_Closed = (System.DateTime)model.U_Closed;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            if (model.U_CorrAction != null)
                udo.U_CorrAction = model.U_CorrAction;
            if (model.U_ContAction != null)
                udo.U_ContAction = model.U_ContAction;
            if (model.U_RecAction != null)
                udo.U_RecAction = model.U_RecAction;
            if (model.U_PurItems != null)
                udo.U_PurItems = model.U_PurItems;
            if (model.U_ManItems != null)
                udo.U_ManItems = model.U_ManItems;
            if (model.U_Notes != null)
                udo.U_Notes = model.U_Notes;

            // Header values go in first. The child sections below then work only on row cursors.
            UDFsToUdo(udo, model, true);

            // A null list adds no defect rows. It can still clear the default rows, depending on
            // WithDefauls.
            if (model.Defects == null)
                model.Defects = new System.Collections.Generic.List<NcmrTransactionDefects>();

            var defectsMasterBean = (udo.Defects as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean
                .Childs;
            // When WithDefauls is false, every existing row is deleted, highest position first, so
            // only model rows remain. Otherwise model rows are appended after whatever rows the
            // object already holds.
            if (model.WithDefauls.Value == false)
                foreach (var i in defectsMasterBean.Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition)
                    .OrderByDescending(i => i))
                    udo.Defects.DelRowAtPos(i);
            // Each model defect is written into the trailing empty row if there is one; otherwise
            // a new row is added and selected.
            model.Defects.ForEach(defects =>
            {
                // Selecting the last row lets IsRowFilled decide between reusing it and adding a
                // new one.
                udo.Defects.SetCurrentLine(udo.Defects.Count - 1);

                // Example: an object starting with one empty row and two model defects puts the
                // first defect into that row and adds a row for the second.
                if ((udo.Defects as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Defects.Add();
                    udo.Defects.SetCurrentLine(udo.Defects.Count - 1);
                }

                // Only non-null defect fields are written. The new row keeps its own values for
                // the rest.
                if (defects.U_NcmrNo != null)
                    udo.Defects.U_NcmrNo = (int)defects.U_NcmrNo;
                if (defects.U_DefCode != null)
                    udo.Defects.U_DefCode = defects.U_DefCode;

                UDFsToUdo(udo.Defects, defects, true);
            });

            if (model.Reasons == null)
                model.Reasons = new System.Collections.Generic.List<NcmrTransactionReasons>();

            var reasonsMasterBean = (udo.Reasons as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean
                .Childs;
            // Reason rows are cleared under the same WithDefauls rule before the model reasons are
            // appended.
            if (model.WithDefauls.Value == false)
                foreach (var i in reasonsMasterBean.Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition)
                    .OrderByDescending(i => i))
                    udo.Reasons.DelRowAtPos(i);
            model.Reasons.ForEach(reasons =>
            {
                udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);

                if ((udo.Reasons as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Reasons.Add();
                    udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);
                }

                if (reasons.U_NcmrNo != null)
                    udo.Reasons.U_NcmrNo = (int)reasons.U_NcmrNo;
                // Unlike the other fields, the reason code is assigned without a null check, so a
                // null model value is written through.
                udo.Reasons.U_NcmrRsnCode = reasons.U_NcmrRsnCode;

                UDFsToUdo(udo.Reasons, reasons, true);
            });

            if (model.Attachments == null)
                model.Attachments = new System.Collections.Generic.List<NcmrTransactionAttachments>();

            var attachmentsMasterBean = (udo.Attachments as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)
                .IMasterBean.Childs;
            // Attachment rows are cleared under the same WithDefauls rule.
            if (model.WithDefauls.Value == false)
                foreach (var i in attachmentsMasterBean.Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition)
                    .OrderByDescending(i => i))
                    udo.Attachments.DelRowAtPos(i);
            // Attachments are appended one per model row, reusing a trailing empty row first.
            model.Attachments.ForEach(attachments =>
            {
                udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);

                if ((udo.Attachments as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Attachments.Add();
                    udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                }

                if (attachments.U_Path != null)
                    udo.Attachments.U_Path = attachments.U_Path;
                if (attachments.U_FullPath != null)
                    udo.Attachments.U_FullPath = attachments.U_FullPath;
                if (attachments.U_FileName != null)
                    udo.Attachments.U_FileName = attachments.U_FileName;
                if (attachments.U_AttDate != null)
                    udo.Attachments.U_AttDate = (System.DateTime)attachments.U_AttDate;

                UDFsToUdo(udo.Attachments, attachments, true);
            });
            // Returns the same object it was given, now populated.
            return udo;
        }

        /// <summary>
        /// Works like FillNew but also copies the system header fields and each child row's line
        /// number, so the new object carries the model's own identifiers.
        /// </summary>
        protected override INcmrTransaction FillNewExtended(INcmrTransaction udo, NcmrTransaction model)
        {
            // System fields are written through the string indexer and without null checks, so the
            // model's values are passed through as they are, nulls included.
            udo["DocEntry"] = model.DocEntry;
            udo["DocNum"] = model.DocNum;
            udo["Period"] = model.Period;
            udo["Instance"] = model.Instance;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            udo["Status"] = model.Status;

            // From here the header follows the same null-means-skip rule as FillNew.
            if (model.Series != null)
                udo.Series = (int)model.Series;
            if (model.U_PFVersion != null)
                udo.U_PFVersion = model.U_PFVersion;
            if (model.U_PFDBVersion != null)
                udo.U_PFDBVersion = model.U_PFDBVersion;
            if (model.U_NcmrNo != null)
                udo.U_NcmrNo = (int)model.U_NcmrNo;
            if (model.U_QcTestNo != null)
                udo.U_QcTestNo = (int)model.U_QcTestNo;
            if (model.U_NcmrCrtCode != null)
                udo.U_NcmrCrtCode = model.U_NcmrCrtCode;
            if (model.U_Status != null)
                udo.U_Status = model.U_Status;
            if (model.U_Created != null)
                udo.U_Created = (System.DateTime)model.U_Created;
            if (model.U_Started != null)
                udo.U_Started = (System.DateTime)model.U_Started;
            if (model.U_OnHold != null)
                udo.U_OnHold = (System.DateTime)model.U_OnHold;
            if (model.U_Closed != null)
                udo.U_Closed = (System.DateTime)model.U_Closed;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            if (model.U_CorrAction != null)
                udo.U_CorrAction = model.U_CorrAction;
            if (model.U_ContAction != null)
                udo.U_ContAction = model.U_ContAction;
            if (model.U_RecAction != null)
                udo.U_RecAction = model.U_RecAction;
            if (model.U_PurItems != null)
                udo.U_PurItems = model.U_PurItems;
            if (model.U_ManItems != null)
                udo.U_ManItems = model.U_ManItems;
            if (model.U_Notes != null)
                udo.U_Notes = model.U_Notes;

            UDFsToUdo(udo, model, true);

            if (model.Defects == null)
                model.Defects = new System.Collections.Generic.List<NcmrTransactionDefects>();

            var defectsMasterBean = (udo.Defects as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean
                .Childs;
            // WithDefauls has the same effect as in FillNew: when false, all existing defect rows
            // are removed before appending.
            if (model.WithDefauls.Value == false)
                foreach (var i in defectsMasterBean.Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition)
                    .OrderByDescending(i => i))
                    udo.Defects.DelRowAtPos(i);
            model.Defects.ForEach(defects =>
            {
                udo.Defects.SetCurrentLine(udo.Defects.Count - 1);

                if ((udo.Defects as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Defects.Add();
                    udo.Defects.SetCurrentLine(udo.Defects.Count - 1);
                }

                // The model's line number is written onto the row first. Update later matches rows
                // by this number.
                udo.Defects["U_LineNum"] = defects.U_LineNum;

                if (defects.U_NcmrNo != null)
                    udo.Defects.U_NcmrNo = (int)defects.U_NcmrNo;
                if (defects.U_DefCode != null)
                    udo.Defects.U_DefCode = defects.U_DefCode;

                UDFsToUdo(udo.Defects, defects, true);
            });

            if (model.Reasons == null)
                model.Reasons = new System.Collections.Generic.List<NcmrTransactionReasons>();

            var reasonsMasterBean = (udo.Reasons as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean
                .Childs;
            if (model.WithDefauls.Value == false)
                foreach (var i in reasonsMasterBean.Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition)
                    .OrderByDescending(i => i))
                    udo.Reasons.DelRowAtPos(i);
            model.Reasons.ForEach(reasons =>
            {
                udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);

                if ((udo.Reasons as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Reasons.Add();
                    udo.Reasons.SetCurrentLine(udo.Reasons.Count - 1);
                }

                // LogInst and U_LineNum are copied for reasons and attachments; defects receive
                // only U_LineNum.
                udo.Reasons["LogInst"] = reasons.LogInst;
                udo.Reasons["U_LineNum"] = reasons.U_LineNum;

                if (reasons.U_NcmrNo != null)
                    udo.Reasons.U_NcmrNo = (int)reasons.U_NcmrNo;
                udo.Reasons.U_NcmrRsnCode = reasons.U_NcmrRsnCode;

                UDFsToUdo(udo.Reasons, reasons, true);
            });

            if (model.Attachments == null)
                model.Attachments = new System.Collections.Generic.List<NcmrTransactionAttachments>();

            var attachmentsMasterBean = (udo.Attachments as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean)
                .IMasterBean.Childs;
            if (model.WithDefauls.Value == false)
                foreach (var i in attachmentsMasterBean.Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition)
                    .OrderByDescending(i => i))
                    udo.Attachments.DelRowAtPos(i);
            model.Attachments.ForEach(attachments =>
            {
                udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);

                if ((udo.Attachments as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Attachments.Add();
                    udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                }

                // Attachment rows also keep the model's LogInst and line number, written through
                // the indexer.
                udo.Attachments["LogInst"] = attachments.LogInst;
                udo.Attachments["U_LineNum"] = attachments.U_LineNum;

                if (attachments.U_Path != null)
                    udo.Attachments.U_Path = attachments.U_Path;
                if (attachments.U_FullPath != null)
                    udo.Attachments.U_FullPath = attachments.U_FullPath;
                if (attachments.U_FileName != null)
                    udo.Attachments.U_FileName = attachments.U_FileName;
                if (attachments.U_AttDate != null)
                    udo.Attachments.U_AttDate = (System.DateTime)attachments.U_AttDate;

                UDFsToUdo(udo.Attachments, attachments, true);
            });
            // Returns the same object it was given, now populated.
            return udo;
        }
    }
}
