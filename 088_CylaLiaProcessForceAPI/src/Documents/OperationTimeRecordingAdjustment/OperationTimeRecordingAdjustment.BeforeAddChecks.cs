/*
 * Validates and prepares an operation time recording adjustment before it is added. BeforeAdd
 * drives the sequence: it picks a default series when none is set, checks the base document
 * references, rows and dates, enforces one branch across the filled rows, builds the journal
 * remark, and checks times and resource counts. It then opens a transaction if none is active and,
 * for documents that are not backflushed, updates the manufacturing order before handing over to
 * the base BeforeAdd. Most steps consider only filled rows, via IsRowFilled, and all queries run
 * on Token.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    internal partial class OperationTimeRecordingAdjustment : CylaLia.ProcessForce.API.Core.UDOBean, IOperationTimeRecordingAdjustment
    {
        /// <summary>
        /// Builds the header journal remark from a translated message that takes the manufacturing
        /// order number of the first line in Lines, filled or not; First throws if Lines is empty.
        /// </summary>
        internal void UpdateJournalReferences()
        {
            var distinctOrderNumbers = Lines.Where(p => (p as Core.ChildBeans).IsRowFilled()).Select(p => p.U_MORDocNum).Distinct();
            var stb = new System.Text.StringBuilder();
            foreach (var item in distinctOrderNumbers)
            {
                // Each distinct order number is followed by a comma, so orders "5" and "7" give
                // "5,7,".
                stb.AppendFormat("{0},", item);
            }
            var oNumbers = stb.ToString();
            oNumbers.Length.ToString();
            int morDocNum = default(int);
            // A non-numeric or empty order number leaves morDocNum at 0, so the remark is built
            // with "0".
            int.TryParse(Lines.First().U_MORDocNum, out morDocNum);
            var remark = CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ATRJrnRemarks", morDocNum.ToString());
            // The remark is cut to 50 characters; a 62-character message keeps only its first 50.
            U_JrnlRemark = remark.Length > 50 ? remark.Substring(0, 50) : remark;
        }

        /// <summary>
        /// Rejects the document if any filled row has negative effort or negative working hours;
        /// zero values pass.
        /// </summary>
        private void ValidatePositiveTime()
        {
            if (Lines.Count(p => (p as Core.ChildBeans).IsRowFilled() && (p.U_Effort < TimeSpan.Zero || p.U_WorkingHours < TimeSpan.Zero)) > 0)
            {
                throw new Core.UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_TImeBoookingLineMustbePositive"), UDOCode);
            }
        }

        /// <summary>
        /// Uses branch 0 unless branches are enabled and a filled row exists, in which case the
        /// branch comes from the first filled row's manufacturing order. DocNum is reset to 0 after
        /// the series is set.
        /// </summary>
        private void SetDefaultSeries()
        {
            var out1 = 0;
            var branch = 0;
            if (CylaLia.Core.DI.Tools.ItemUtils.BrancheEnabled(Token))
            {
                var line = Lines.FirstOrDefault(p => (p as Core.ChildBeans).IsRowFilled());
                if (line != null)
                {
                    branch = CylaLia.ProcessForce.API.Tools.ItemUtils.GetMorBranchCode(Token, line.U_MORDocEntry);
                }

            }
            Series = CylaLia.Core.DI.Tools.DocumentsHelper.GetDefaultSeriesForDocument(Token, UDOCode, branch, out out1, default(DateTime?));
            DocNum = 0;
        }

        protected override bool BeforeAdd()
        {
            // The list is recreated on every call, so entries from an earlier attempt do not carry
            // over.
            documentsToUpdate = new List<CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrder>();

            // A series of 0 means none was chosen, so a default is looked up before any validation
            // runs.
            if (Series == 0)
            {
                SetDefaultSeries();
            }
            ValidateBaseReferences();
            AtLeastOneRowMustBeField();
            RequiredDate();
            if (CylaLia.Core.DI.Tools.ItemUtils.BrancheEnabled(Token))
            {
                // Each filled row's manufacturing order is mapped to a branch; rows on branches 1
                // and 2 give two distinct values and the add is rejected.
                if (Lines.Where(p => (p as OperationTimeRecordingAdjustmentLines).IsRowFilled()).Select(
                    k => CylaLia.ProcessForce.API.Tools.ItemUtils.GetMorBranchCode(Token, k.U_MORDocEntry)
                    ).Distinct().Count() > 1)
                {
                    throw new Core.UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_TimeRecordingBranchUnique"), UDOCode);
                }
            }


            UpdateJournalReferences();
            ValidatePositiveTime();
            CheckPFStatuses();
            // Records whether the caller already had a transaction, so one is started here only
            // when none was active.
            WasTransaction = CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token);

            ProcessForce.API.Configuration.ConfigurationHolder.Configuration[Token].Refresh();

            if (!WasTransaction)
            {
                CylaLia.Core.Connection.ConnectionHolder.StartTransaction(Token);
            }
            // The manufacturing order status and resource task checks run only for documents that
            // are not backflushed.
            if (U_Backflushed == CylaLia.ProcessForce.API.Enumerators.YesNoType.No)
            {
                ChangeStatusInMor();
                CheckOpenCloseResourceTask();
            }
            var orderIDs = Lines.Select(x => x.U_MORDocEntry).Distinct().ToList();
            CheckNrOfResourcesValue();

            var res = base.BeforeAdd();

            return res;
        }

        private void ValidateBaseReferences()
        {
            if (Lines.Where(p => (p as Core.ChildBeans).IsRowFilled()).Select(prop => prop.U_BaseType).Distinct().Count() >= 2 ||
                        Lines.Where(p => (p as Core.ChildBeans).IsRowFilled()).Select(prop => prop.U_BaseEntry).Distinct().Count() >= 2)
            {
                throw new Core.UDOException("One base document is allowed", "CT_PF_OperTRecAdj");
            }
            this.U_BaseEntry = Lines.Where(p => (p as Core.ChildBeans).IsRowFilled()).First().U_BaseEntry;
            this.U_BaseType = Lines.Where(p => (p as Core.ChildBeans).IsRowFilled()).First().U_BaseType;
            var baseOpenNumber = CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<Int32>(Token, U_BaseType.Equals("CT_PF_OperTRecAdj") ? "@CT_PF_OATR" : "@CT_PF_OOTR", "DocNum", "DocEntry", U_BaseEntry);
            var qm = new CylaLia.Core.DI.Database.QueryManager()
            {
                SimpleTableName = U_BaseType.Equals("CT_PF_OperTRecAdj") ? "@CT_PF_ATR1" : "@CT_PF_OTR1"
            };
            qm.SetSimpleResultFields("U_LineNum");
            qm.SetSimpleWhereFields("DocEntry", "U_LineNum", "U_Closed");
            // Finds lines of the base document whose line number appears among the filled rows'
            // base line numbers and whose U_Closed is "Y"; any hit rejects the add, and the
            // message names the first such line.
            using (var res = qm.ExecuteSimpleParameters(Token, U_BaseEntry, CylaLia.Core.DI.Database.QueryManager.GenerateSqlInStatment(Lines.Where(p => (p as Core.ChildBeans).IsRowFilled()).Select(p => p.U_BaseLineNum)), "Y"))
            {
                if (res.RecordCount > 0)
                {
                    throw new Core.UDOException(string.Format("Line on base Document is already closed DocEntry :{0} LineNum: {1}",
                        U_BaseEntry, res.Fields.Item("U_LineNum").Value), "CT_PF_OperTRecAdj");

                }

            }
            // Only filled rows with no base document number yet receive the number read from the
            // base header.
            foreach (var single in Lines.Where(p => (p as Core.ChildBeans).IsRowFilled() && p.U_BaseDocNum == 0))
            {
                single.U_BaseDocNum = baseOpenNumber;
            }
        }

        private void CheckNrOfResourcesValue()
        {
            // Rows whose resource count is zero or negative are rejected.
            if (Lines.Where(p => (p as Core.ChildBeans).IsRowFilled()).Count(p => !(p.U_NrOfResources > 0)) > 0)
                throw new Core.UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_TimeRecordingNrOfRscMustBePositive"), UdoName);
        }

        /// <summary>
        /// Groups filled run-time rows by manufacturing order entry and line; a group's Close is
        /// true if any of its rows asks to close the task. Returns an empty list when no run-time
        /// rows exist.
        /// </summary>
        private List<Tuple<int, int, bool>> getMor16ToChange()
        {
            var res = new List<Tuple<int, int, bool>>();
            var completenessDataForMergingOrTasks = Lines
                .Where(p => (p as Core.ChildBeans).IsRowFilled() && p.U_TimeType == Enumerators.RecordingTimeType.RunTime)
             .GroupBy(p => new { p.U_MORDocEntry, p.U_MORLineNum })
             .Select(p => new { p.Key.U_MORDocEntry, p.Key.U_MORLineNum, Close = p.Any(l => l.U_CloseTask == Enumerators.YesNoType.Yes) }).ToList();

            var docEntries = completenessDataForMergingOrTasks.Select(p => p.U_MORDocEntry).Distinct().ToList();
            if (!docEntries.Any())
                return res;

            var checkStatusList = new List<Tuple<Int32, Int32, string, string>>();
            // Task status for every involved order is fetched in one query and copied into tuples
            // before the result set is disposed.
            using (var rst = CylaLia.ProcessForce.API.Queries.Query.SchedulingQueries.CheckStatusOfTask(Token, docEntries))
            {
                for (int i = 0; i < rst.RecordCount; i++)
                {
                    var line = new Tuple<Int32, Int32, string, string>((Int32)rst.Fields.Item("DocEntry").Value,
                        (Int32)rst.Fields.Item("U_LineNum").Value,
                            ((string)rst.Fields.Item("U_Active").Value),
                            ((string)rst.Fields.Item("Close").Value));
                    checkStatusList.Add(line);
                    rst.MoveNext();
                }
            }
            foreach (var line in completenessDataForMergingOrTasks)
            {
                var morMergeCompleteness = checkStatusList.FirstOrDefault(p => p.Item1 == line.U_MORDocEntry && p.Item2 == line.U_MORLineNum);
                if (morMergeCompleteness != null)
                {
                    // A task is kept when a close request meets an active flag of "Y", or no close
                    // request meets "N"; the third tuple value is the inverse of Close, so Close
                    // true with "Y" gives false. Tasks without a status row are skipped.
                    if ((line.Close && morMergeCompleteness.Item3.Equals("Y", StringComparison.InvariantCultureIgnoreCase)) ||
                        (!line.Close && morMergeCompleteness.Item3.Equals("N", StringComparison.InvariantCultureIgnoreCase)))
                    {
                        res.Add(new Tuple<int, int, bool>(line.U_MORDocEntry, line.U_MORLineNum, !line.Close));
                    }
                }
            }
            return res;
        }
    }
}
