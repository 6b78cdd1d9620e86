/*
 * Builds one journal entry that books the time cost, fixed overhead and variable overhead of each
 * filled time-recording line. For each line it queries the booking accounts for the resource. If
 * that returns no rows, it tries a second query that does not go through the base order line, and
 * it throws when that one is empty too. Each nonzero amount is credited to the account from the
 * query and debited to the recording line's own account. When the company's UseProdPL setting is
 * "Y", an extra debit and credit pair also goes through the resource and WIP offset accounts.
 * Branch, project, dimension codes, references and user fields are written onto each journal line,
 * and the finished entry and its line count go to CreateJournalEntry at the end.
 */
using System;
using System.Globalization;
using CylaLia.Core;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools.Accounting;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using static CylaLia.ProcessForce.API.Queries.Query;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    internal partial class OperationTimeRecording
    {
        /// <summary>
        /// Takes no arguments and reads the header members Token, Lines, U_PostingDate, U_DocDate
        /// and UdoName. Every posting is collected on a single JournalEntries object, so either all
        /// of it reaches CreateJournalEntry or an exception leaves the method before that call.
        /// </summary>
        private void TimeBookingsPosting()
        {
            // Counts the journal lines passed to Add. Per booking row it rises by two for each
            // nonzero amount, or by four when prodPL is true.
            int transRecordsCount = 0;
            // Read once, before the loop. When branches are enabled, every journal line below gets
            // the same BPLID.
            bool isBranchEnabled = CylaLia.Core.DI.Tools.ItemUtils.BrancheEnabled(Token);
            // Keeps -1 only when branches are disabled, and in that case BPLID is never assigned.
            int BranchCode = -1;
            bool prodPL;
            if (isBranchEnabled)
            {
                Lines.SetCurrentLine(0);
                BranchCode = Tools.ItemUtils.GetMorBranchCode(Token, Lines.U_BaseEntry);
            }
            try
            {
                // One journal entry object gathers the lines produced by all recording lines. Its
                // Lines collection is what topLine refers to further down.
                var oJournalEntry = (JournalEntries)ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oJournalEntries);
                // Ends up holding the base document number of the last recording line that passed
                // the filled and resource checks, and that value becomes the header's Reference2.
                // It stays empty if no line passed those checks.
                var docNum = "";
                // Compared with "Y" ignoring case. Any other value leaves prodPL false, so each
                // nonzero amount yields two journal lines instead of four.
                prodPL = QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "UseProdPL").Equals("Y", StringComparison.InvariantCultureIgnoreCase);
                // Each recording line is handled on its own. A line whose three amounts are all
                // zero posts nothing but still moves docNum to its base document number.
                foreach (IOperationTimeRecordingLines line in Lines)
                {
                    // Unfilled rows are skipped before any query runs, so they neither post nor
                    // change docNum.
                    if (!((OperationTimeRecordingLines)line).IsRowFilled())
                        continue;

                    //tests if there is ResActCode. If ResActCode does not exist then there is no resource defined in QII
                    if (string.IsNullOrEmpty(QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_ORSC", "U_ResActCode", "U_RscCode", line.U_RscCode)))
                        continue;

                    // Built once per recording line from the message key and the base document
                    // number. It is reused as LineMemo on every journal line that this recording
                    // line produces.
                    var memo = PrepareMemo("CT_PF_OTRJrnRemarks", line.U_BaseDocNum);
                    // The char form of the time type feeds both booking queries. The string cost
                    // type on the next line is used only by the fallback query.
                    var timeType = Tools.TimeBookingTools.GetCharTimeType(line.U_TimeType).ToString();
                    var costType = Tools.TimeBookingTools.GetStringCostType(line.U_TimeType);
                    // Worked example: 1 h 30 min gives 5400 seconds / 3600 = 1.5 hours, which both
                    // queries receive as a double.
                    var totalHours = line.U_WorkingHours.TotalSeconds / 3600;
                    totalHours.ToString(CultureInfo.InvariantCulture);
                    // The recording line's own account receives the closing debit of each cost
                    // block. Its type is looked up once here, and "N" stops dimension codes from
                    // being set on those debits.
                    var defaultTimeAccount = line.U_AcctCode;
                    var defaultTimeAccType = GetAccountType(defaultTimeAccount);
                    // These three amounts decide which blocks run below. Each nonzero amount
                    // yields its own balanced credit and debit lines carrying that same value.
                    var timeCost = line.U_TimeCost;
                    var timeFix = line.U_FixedCost;
                    var timeVar = line.U_VariableCost;
                    docNum = line.U_BaseDocNum;
                    // Taken once per recording line, so every journal line this recording line
                    // produces shares the same Reference1, while Reference2 carries the base
                    // document number.
                    var reference1 = GetNextDocumentDocNum().ToString();
                    // Declared outside the using statement so that the fallback query can be
                    // assigned to it.
                    CTRecordset rs;

                    // If all three amounts are zero, no booking query is issued and nothing is
                    // posted for the line. The non-short-circuit & evaluates all three
                    // comparisons, which has no side effects here.
                    if (!(timeCost == 0 & timeFix == 0 & timeVar == 0))
                    {
                        // First attempt: booking accounts found through the resource on the base
                        // order's line, identified by base entry and base line number.
                        rs = SystemQueries.OperationTimeRecordingBookings(Token, totalHours, timeType, line.U_RscCode, line.U_BaseLineNum, line.U_BaseEntry);
                        using (rs)
                        {
                            // topLine and its user fields are the journal entry's own line
                            // collection. Each block fills the current line and then calls Add, so
                            // the next assignments go to a fresh line.
                            var topLine = oJournalEntry.Lines;
                            var topLineUf = topLine.UserFields;

                            // An empty result means the resource was not found through the base
                            // order line. The first recordset's memory is released before the
                            // variable is pointed at the fallback query.
                            if (rs.RecordCount == 0)
                            {
                                rs.CleanMemory();
                                rs = SystemQueries.OperationTimeRecordingBookingsWithNoRscInMor(Token, totalHours, timeType, line.U_RscCode, costType);
                                if (rs.RecordCount == 0)
                                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TimeBookingAccountMissingForLine", ((ChildBeans)line).CurrentPos + 1), UdoName);
                            }
                            // After the checks above, RecordCount is positive here. Every row in
                            // the result produces a full set of postings from the same line
                            // amounts, so two rows book each amount twice for this line.
                            if (rs.RecordCount > 0)
                            {

                                rs.MoveFirst();
                                while (!rs.EoF)
                                {
                                    // Looked up for each booking row with the same arguments: the
                                    // resource, the base order and the header posting date. The
                                    // two account types are resolved here even when prodPL is
                                    // false and the offset accounts go unused.
                                    var accounts = AccountPicker.GetResourceOffsetAccounts(line.U_RscCode, line.U_BaseEntry, U_PostingDate, Token);
                                    var wipOffsetAccount = GetAccountType(accounts.WIPOffsetAccount);
                                    var resourceOffsetAccount = GetAccountType(accounts.ResourceOffsetAccount);

                                    // Time-cost block. It credits the TimeAccount from the query,
                                    // optionally moves the amount through the resource offset
                                    // (debit) and WIP offset (credit), then debits the recording
                                    // line's account. Worked example: timeCost 100 with prodPL
                                    // true gives credit 100, debit 100, credit 100, debit 100, so
                                    // debits and credits each total 200.
                                    if (timeCost != 0)
                                    {
                                        // An empty TimeAccount from the query stops the whole
                                        // posting with a message naming the resource and the
                                        // translated time type.
                                        topLine.AccountCode = rs.Fields.Item("TimeAccount").Value;
                                        if (string.IsNullOrEmpty(topLine.AccountCode))
                                            throw new UDOException(string.Format(Translation.GetTranslatedMessage("CT_PF_NotFilledAccount_TimeAccount"), line.U_RscCode, GetTimeTypeTrans(line.U_TimeType)), UdoName);
                                        // The project is only written when the recording line has
                                        // one.
                                        if (!string.IsNullOrEmpty(line.U_Project))
                                            topLine.ProjectCode = line.U_Project;

                                        // An account type of "N" from the query suppresses all
                                        // five dimension codes on this journal line. Any other
                                        // type copies each non-empty code from the recording line.
                                        if ((rs.Fields.Item("TimeAccountType").Value) != "N")
                                        {
                                            if (!string.IsNullOrEmpty(line.U_OcrCode))
                                                topLine.CostingCode = line.U_OcrCode;
                                            if (!string.IsNullOrEmpty(line.U_OcrCode2))
                                                topLine.CostingCode2 = line.U_OcrCode2;
                                            if (!string.IsNullOrEmpty(line.U_OcrCode3))
                                                topLine.CostingCode3 = line.U_OcrCode3;
                                            if (!string.IsNullOrEmpty(line.U_OcrCode4))
                                                topLine.CostingCode4 = line.U_OcrCode4;
                                            if (!string.IsNullOrEmpty(line.U_OcrCode5))
                                                topLine.CostingCode5 = line.U_OcrCode5;
                                        }

                                        // These fields tie the journal line to the recording.
                                        // Reference1 is the value taken before the query,
                                        // Reference2 the base document number, and VatDate the
                                        // header document date.
                                        topLine.LineMemo = memo;
                                        topLine.Reference2 = line.U_BaseDocNum;
                                        topLine.Reference1 = reference1;
                                        // Debit is set to 0 explicitly so that only the credit
                                        // side carries the time cost on this line.
                                        topLine.Debit = 0;
                                        topLine.Credit = timeCost;
                                        topLine.VatDate = U_DocDate;
                                        // User fields link the journal line back to the recording
                                        // line number and to the base order's entry and number.
                                        // CostType "R" marks the time block; the other two blocks
                                        // use "F" and "V".
                                        topLineUf.Fields.Item("U_LineNumRef").Value = line.U_LineNum;
                                        topLineUf.Fields.Item("U_MOREntry").Value = line.U_BaseEntry;
                                        topLineUf.Fields.Item("U_MORDocNum").Value = line.U_BaseDocNum;
                                        topLineUf.Fields.Item("U_CostType").Value = "R";
                                        // BranchCode comes from the first recording line's base
                                        // order, as resolved above the try block.
                                        if (isBranchEnabled) topLine.BPLID = BranchCode;
                                        // Add follows each filled line, and the counter rises with
                                        // every call so that it matches the number of journal
                                        // lines added.
                                        topLine.Add();
                                        transRecordsCount++;


                                        // Offset pair: the same amount is debited to the resource
                                        // offset account and credited to the WIP offset account,
                                        // so the entry stays balanced while touching both
                                        // accounts.
                                        if (prodPL)
                                        {
                                            // An empty resource offset account stops the posting.
                                            // The exception uses the time-account message with the
                                            // resource and the translated time type.
                                            topLine.AccountCode = accounts.ResourceOffsetAccount;
                                            if (string.IsNullOrEmpty(topLine.AccountCode))
                                                throw new UDOException(string.Format(Translation.GetTranslatedMessage("CT_PF_NotFilledAccount_TimeAccount"), line.U_RscCode, GetTimeTypeTrans(line.U_TimeType)), UdoName);
                                            if (!string.IsNullOrEmpty(line.U_Project))
                                                topLine.ProjectCode = line.U_Project;

                                            // Uses the type resolved at the top of the row loop
                                            // for the resource offset account.
                                            if ((resourceOffsetAccount) != "N")
                                            {
                                                if (!string.IsNullOrEmpty(line.U_OcrCode))
                                                    topLine.CostingCode = line.U_OcrCode;
                                                if (!string.IsNullOrEmpty(line.U_OcrCode2))
                                                    topLine.CostingCode2 = line.U_OcrCode2;
                                                if (!string.IsNullOrEmpty(line.U_OcrCode3))
                                                    topLine.CostingCode3 = line.U_OcrCode3;
                                                if (!string.IsNullOrEmpty(line.U_OcrCode4))
                                                    topLine.CostingCode4 = line.U_OcrCode4;
                                                if (!string.IsNullOrEmpty(line.U_OcrCode5))
                                                    topLine.CostingCode5 = line.U_OcrCode5;
                                            }

                                            topLine.LineMemo = memo;
                                            topLine.Reference2 = line.U_BaseDocNum;
                                            topLine.Reference1 = reference1;
                                            // Debit side of the offset pair; the matching credit
                                            // goes to the WIP offset account next.
                                            topLine.Debit = timeCost;
                                            topLine.Credit = 0;
                                            topLine.VatDate = U_DocDate;
                                            topLineUf.Fields.Item("U_LineNumRef").Value = line.U_LineNum;
                                            topLineUf.Fields.Item("U_MOREntry").Value = line.U_BaseEntry;
                                            topLineUf.Fields.Item("U_MORDocNum").Value = line.U_BaseDocNum;
                                            topLineUf.Fields.Item("U_CostType").Value = "R";
                                            if (isBranchEnabled)
                                                topLine.BPLID = BranchCode;
                                            topLine.Add();
                                            transRecordsCount++;

                                            // The WIP offset account takes the credit that
                                            // balances the resource offset debit just added. Its
                                            // dimension codes depend on the WIP account's own
                                            // type.
                                            topLine.AccountCode = accounts.WIPOffsetAccount;

                                            if (!string.IsNullOrEmpty(line.U_Project))
                                                topLine.ProjectCode = line.U_Project;
                                            if ((wipOffsetAccount) != "N")
                                            {
                                                if (!string.IsNullOrEmpty(line.U_OcrCode))
                                                    topLine.CostingCode = line.U_OcrCode;
                                                if (!string.IsNullOrEmpty(line.U_OcrCode2))
                                                    topLine.CostingCode2 = line.U_OcrCode2;
                                                if (!string.IsNullOrEmpty(line.U_OcrCode3))
                                                    topLine.CostingCode3 = line.U_OcrCode3;
                                                if (!string.IsNullOrEmpty(line.U_OcrCode4))
                                                    topLine.CostingCode4 = line.U_OcrCode4;
                                                if (!string.IsNullOrEmpty(line.U_OcrCode5))
                                                    topLine.CostingCode5 = line.U_OcrCode5;
                                            }

                                            topLine.LineMemo = memo;
                                            topLine.Reference2 = line.U_BaseDocNum;
                                            topLine.Reference1 = reference1;
                                            topLine.Debit = 0;
                                            // Credit equal to timeCost, closing the offset pair.
                                            topLine.Credit = timeCost;
                                            topLine.VatDate = U_DocDate;
                                            topLineUf.Fields.Item("U_LineNumRef").Value = line.U_LineNum;
                                            topLineUf.Fields.Item("U_MOREntry").Value = line.U_BaseEntry;
                                            topLineUf.Fields.Item("U_MORDocNum").Value = line.U_BaseDocNum;
                                            topLineUf.Fields.Item("U_CostType").Value = "R";
                                            if (isBranchEnabled)
                                                topLine.BPLID = BranchCode;
                                            topLine.Add();
                                            transRecordsCount++;
                                        }

                                        // Closing debit of the time block. It goes to the
                                        // recording line's own account and balances the credit on
                                        // the TimeAccount from the query.
                                        topLine.AccountCode = defaultTimeAccount;
                                        if (!string.IsNullOrEmpty(line.U_Project))
                                            topLine.ProjectCode = line.U_Project;
                                        // Uses the type of the recording line's account that was
                                        // looked up before the query.
                                        if ((defaultTimeAccType) != "N")
                                        {
                                            if (!string.IsNullOrEmpty(line.U_OcrCode))
                                                topLine.CostingCode = line.U_OcrCode;
                                            if (!string.IsNullOrEmpty(line.U_OcrCode2))
                                                topLine.CostingCode2 = line.U_OcrCode2;
                                            if (!string.IsNullOrEmpty(line.U_OcrCode3))
                                                topLine.CostingCode3 = line.U_OcrCode3;
                                            if (!string.IsNullOrEmpty(line.U_OcrCode4))
                                                topLine.CostingCode4 = line.U_OcrCode4;
                                            if (!string.IsNullOrEmpty(line.U_OcrCode5))
                                                topLine.CostingCode5 = line.U_OcrCode5;
                                        }

                                        topLine.LineMemo = memo;
                                        topLine.Reference2 = line.U_BaseDocNum;
                                        topLine.Reference1 = reference1;
                                        // Debit only, with Credit cleared, so that the block nets
                                        // to zero.
                                        topLine.Debit = timeCost;
                                        topLine.Credit = 0;
                                        topLine.VatDate = U_DocDate;
                                        topLineUf.Fields.Item("U_LineNumRef").Value = line.U_LineNum;
                                        topLineUf.Fields.Item("U_MOREntry").Value = line.U_BaseEntry;
                                        topLineUf.Fields.Item("U_MORDocNum").Value = line.U_BaseDocNum;
                                        topLineUf.Fields.Item("U_CostType").Value = "R";
                                        if (isBranchEnabled)
                                            topLine.BPLID = BranchCode;
                                        topLine.Add();
                                        transRecordsCount++;
                                    }
                                    // Fixed-overhead block. It follows the same pattern as the
                                    // time block but uses timeFix, the TimeFixedOverheadAccount
                                    // column and CostType "F". Example: timeFix 30 with prodPL
                                    // false gives a credit of 30 to the fixed overhead account and
                                    // a debit of 30 to the recording line's account.
                                    if (timeFix != 0)
                                    {
                                        topLine.AccountCode = rs.Fields.Item("TimeFixedOverheadAccount").Value;
                                        // A missing fixed overhead account throws its own message
                                        // key, naming the resource and the translated time type.
                                        if (string.IsNullOrEmpty(topLine.AccountCode))
                                            throw new UDOException(string.Format(Translation.GetTranslatedMessage("CT_PF_NotFilledAccount_TimeFixedOverheadAccount"), line.U_RscCode, GetTimeTypeTrans(line.U_TimeType)), UdoName);
                                        if (!string.IsNullOrEmpty(line.U_Project))
                                            topLine.ProjectCode = line.U_Project;

                                        // The FixedAccountType column decides whether dimension
                                        // codes go on the fixed overhead line.
                                        if ((rs.Fields.Item("FixedAccountType").Value) != "N")
                                        {
                                            if (!string.IsNullOrEmpty(line.U_OcrCode))
                                                topLine.CostingCode = line.U_OcrCode;
                                            if (!string.IsNullOrEmpty(line.U_OcrCode2))
                                                topLine.CostingCode2 = line.U_OcrCode2;
                                            if (!string.IsNullOrEmpty(line.U_OcrCode3))
                                                topLine.CostingCode3 = line.U_OcrCode3;
                                            if (!string.IsNullOrEmpty(line.U_OcrCode4))
                                                topLine.CostingCode4 = line.U_OcrCode4;
                                            if (!string.IsNullOrEmpty(line.U_OcrCode5))
                                                topLine.CostingCode5 = line.U_OcrCode5;
                                        }

                                        topLine.LineMemo = memo;
                                        topLine.Reference2 = line.U_BaseDocNum;
                                        topLine.Reference1 = reference1;
                                        topLine.Debit = 0;
                                        // Credit side carries timeFix; Debit is cleared.
                                        topLine.Credit = timeFix;
                                        topLine.VatDate = U_DocDate;
                                        topLineUf.Fields.Item("U_LineNumRef").Value = line.U_LineNum;
                                        topLineUf.Fields.Item("U_MOREntry").Value = line.U_BaseEntry;
                                        topLineUf.Fields.Item("U_MORDocNum").Value = line.U_BaseDocNum;
                                        topLineUf.Fields.Item("U_CostType").Value = "F";
                                        if (isBranchEnabled)
                                            topLine.BPLID = BranchCode;
                                        topLine.Add();
                                        transRecordsCount++;

                                        // Offset pair for fixed overhead. It uses the same two
                                        // accounts as the time block's pair but carries timeFix.
                                        if (prodPL)
                                        {
                                            topLine.AccountCode = accounts.ResourceOffsetAccount;
                                            // Raises the same message key as the time block's
                                            // offset check.
                                            if (string.IsNullOrEmpty(topLine.AccountCode))
                                                throw new UDOException(string.Format(Translation.GetTranslatedMessage("CT_PF_NotFilledAccount_TimeAccount"), line.U_RscCode, GetTimeTypeTrans(line.U_TimeType)), UdoName);
                                            if (!string.IsNullOrEmpty(line.U_Project))
                                                topLine.ProjectCode = line.U_Project;

                                            if ((resourceOffsetAccount) != "N")
                                            {
                                                if (!string.IsNullOrEmpty(line.U_OcrCode))
                                                    topLine.CostingCode = line.U_OcrCode;
                                                if (!string.IsNullOrEmpty(line.U_OcrCode2))
                                                    topLine.CostingCode2 = line.U_OcrCode2;
                                                if (!string.IsNullOrEmpty(line.U_OcrCode3))
                                                    topLine.CostingCode3 = line.U_OcrCode3;
                                                if (!string.IsNullOrEmpty(line.U_OcrCode4))
                                                    topLine.CostingCode4 = line.U_OcrCode4;
                                                if (!string.IsNullOrEmpty(line.U_OcrCode5))
                                                    topLine.CostingCode5 = line.U_OcrCode5;
                                            }

                                            topLine.LineMemo = memo;
                                            topLine.Reference2 = line.U_BaseDocNum;
                                            topLine.Reference1 = reference1;
                                            // Debit of timeFix to the resource offset account.
                                            topLine.Debit = timeFix;
                                            topLine.Credit = 0;
                                            topLine.VatDate = U_DocDate;
                                            topLineUf.Fields.Item("U_LineNumRef").Value = line.U_LineNum;
                                            topLineUf.Fields.Item("U_MOREntry").Value = line.U_BaseEntry;
                                            topLineUf.Fields.Item("U_MORDocNum").Value = line.U_BaseDocNum;
                                            topLineUf.Fields.Item("U_CostType").Value = "F";
                                            if (isBranchEnabled)
                                                topLine.BPLID = BranchCode;
                                            topLine.Add();
                                            transRecordsCount++;

                                            // Credit to the WIP offset account, balancing the
                                            // debit above.
                                            topLine.AccountCode = accounts.WIPOffsetAccount;
                                            if (!string.IsNullOrEmpty(line.U_Project))
                                                topLine.ProjectCode = line.U_Project;
                                            if ((wipOffsetAccount) != "N")
                                            {
                                                if (!string.IsNullOrEmpty(line.U_OcrCode))
                                                    topLine.CostingCode = line.U_OcrCode;
                                                if (!string.IsNullOrEmpty(line.U_OcrCode2))
                                                    topLine.CostingCode2 = line.U_OcrCode2;
                                                if (!string.IsNullOrEmpty(line.U_OcrCode3))
                                                    topLine.CostingCode3 = line.U_OcrCode3;
                                                if (!string.IsNullOrEmpty(line.U_OcrCode4))
                                                    topLine.CostingCode4 = line.U_OcrCode4;
                                                if (!string.IsNullOrEmpty(line.U_OcrCode5))
                                                    topLine.CostingCode5 = line.U_OcrCode5;
                                            }

                                            topLine.LineMemo = memo;
                                            topLine.Reference2 = line.U_BaseDocNum;
                                            topLine.Reference1 = reference1;
                                            topLine.Debit = 0;
                                            topLine.Credit = timeFix;
                                            topLine.VatDate = U_DocDate;
                                            topLineUf.Fields.Item("U_LineNumRef").Value = line.U_LineNum;
                                            topLineUf.Fields.Item("U_MOREntry").Value = line.U_BaseEntry;
                                            topLineUf.Fields.Item("U_MORDocNum").Value = line.U_BaseDocNum;
                                            topLineUf.Fields.Item("U_CostType").Value = "F";
                                            if (isBranchEnabled)
                                                topLine.BPLID = BranchCode;
                                            topLine.Add();
                                            transRecordsCount++;
                                        }

                                        // Closing debit for fixed overhead, posted to the
                                        // recording line's account.
                                        topLine.AccountCode = defaultTimeAccount;
                                        if (!string.IsNullOrEmpty(line.U_Project))
                                            topLine.ProjectCode = line.U_Project;
                                        if ((defaultTimeAccType) != "N")
                                        {
                                            if (!string.IsNullOrEmpty(line.U_OcrCode))
                                                topLine.CostingCode = line.U_OcrCode;
                                            if (!string.IsNullOrEmpty(line.U_OcrCode2))
                                                topLine.CostingCode2 = line.U_OcrCode2;
                                            if (!string.IsNullOrEmpty(line.U_OcrCode3))
                                                topLine.CostingCode3 = line.U_OcrCode3;
                                            if (!string.IsNullOrEmpty(line.U_OcrCode4))
                                                topLine.CostingCode4 = line.U_OcrCode4;
                                            if (!string.IsNullOrEmpty(line.U_OcrCode5))
                                                topLine.CostingCode5 = line.U_OcrCode5;
                                        }

                                        // The fields are set in a different order than in the time
                                        // block, but they receive the same kinds of values.
                                        topLine.Reference2 = line.U_BaseDocNum;
                                        topLine.Reference1 = reference1;
                                        topLine.LineMemo = memo;
                                        topLine.Debit = timeFix;
                                        topLine.Credit = 0;
                                        topLine.VatDate = U_DocDate;
                                        topLineUf.Fields.Item("U_LineNumRef").Value = line.U_LineNum;
                                        topLineUf.Fields.Item("U_MOREntry").Value = line.U_BaseEntry;
                                        topLineUf.Fields.Item("U_MORDocNum").Value = line.U_BaseDocNum;
                                        topLineUf.Fields.Item("U_CostType").Value = "F";
                                        if (isBranchEnabled)
                                            topLine.BPLID = BranchCode;
                                        topLine.Add();
                                        transRecordsCount++;
                                    }

                                    // Variable-overhead block. It has the same structure as the
                                    // other two, with amount timeVar, credit account
                                    // TimeVariableOverheadAccount and CostType "V". With all three
                                    // amounts nonzero and prodPL true, one booking row yields 12
                                    // journal lines.
                                    if (timeVar != 0)
                                    {
                                        topLine.AccountCode = rs.Fields.Item("TimeVariableOverheadAccount").Value;
                                        // A missing variable overhead account throws its own
                                        // message key.
                                        if (string.IsNullOrEmpty(topLine.AccountCode))
                                            throw new UDOException(string.Format(Translation.GetTranslatedMessage("CT_PF_NotFilledAccount_TimeVariableOverheadAccount"), line.U_RscCode, GetTimeTypeTrans(line.U_TimeType)), UdoName);
                                        if (!string.IsNullOrEmpty(line.U_Project))
                                            topLine.ProjectCode = line.U_Project;

                                        // The VariableAccountType column decides whether dimension
                                        // codes go on the variable overhead line.
                                        if ((rs.Fields.Item("VariableAccountType").Value) != "N")
                                        {
                                            if (!string.IsNullOrEmpty(line.U_OcrCode))
                                                topLine.CostingCode = line.U_OcrCode;
                                            if (!string.IsNullOrEmpty(line.U_OcrCode2))
                                                topLine.CostingCode2 = line.U_OcrCode2;
                                            if (!string.IsNullOrEmpty(line.U_OcrCode3))
                                                topLine.CostingCode3 = line.U_OcrCode3;
                                            if (!string.IsNullOrEmpty(line.U_OcrCode4))
                                                topLine.CostingCode4 = line.U_OcrCode4;
                                            if (!string.IsNullOrEmpty(line.U_OcrCode5))
                                                topLine.CostingCode5 = line.U_OcrCode5;
                                        }

                                        topLine.Reference2 = line.U_BaseDocNum;
                                        topLine.Reference1 = reference1;
                                        topLine.LineMemo = memo;
                                        topLine.Debit = 0;
                                        // Credit side carries timeVar.
                                        topLine.Credit = timeVar;
                                        topLine.VatDate = U_DocDate;
                                        topLineUf.Fields.Item("U_LineNumRef").Value = line.U_LineNum;
                                        topLineUf.Fields.Item("U_MOREntry").Value = line.U_BaseEntry;
                                        topLineUf.Fields.Item("U_MORDocNum").Value = line.U_BaseDocNum;
                                        topLineUf.Fields.Item("U_CostType").Value = "V";
                                        if (isBranchEnabled)
                                            topLine.BPLID = BranchCode;
                                        topLine.Add();
                                        transRecordsCount++;

                                        // Offset pair for variable overhead: debit to the resource
                                        // offset account, then credit to the WIP offset account.
                                        if (prodPL)
                                        {
                                            topLine.AccountCode = accounts.ResourceOffsetAccount;
                                            // Raises the same time-account message as the other
                                            // offset checks.
                                            if (string.IsNullOrEmpty(topLine.AccountCode))
                                                throw new UDOException(string.Format(Translation.GetTranslatedMessage("CT_PF_NotFilledAccount_TimeAccount"), line.U_RscCode, GetTimeTypeTrans(line.U_TimeType)), UdoName);
                                            if (!string.IsNullOrEmpty(line.U_Project))
                                                topLine.ProjectCode = line.U_Project;

                                            if ((resourceOffsetAccount) != "N")
                                            {
                                                if (!string.IsNullOrEmpty(line.U_OcrCode))
                                                    topLine.CostingCode = line.U_OcrCode;
                                                if (!string.IsNullOrEmpty(line.U_OcrCode2))
                                                    topLine.CostingCode2 = line.U_OcrCode2;
                                                if (!string.IsNullOrEmpty(line.U_OcrCode3))
                                                    topLine.CostingCode3 = line.U_OcrCode3;
                                                if (!string.IsNullOrEmpty(line.U_OcrCode4))
                                                    topLine.CostingCode4 = line.U_OcrCode4;
                                                if (!string.IsNullOrEmpty(line.U_OcrCode5))
                                                    topLine.CostingCode5 = line.U_OcrCode5;
                                            }

                                            topLine.LineMemo = memo;
                                            topLine.Reference2 = line.U_BaseDocNum;
                                            topLine.Reference1 = reference1;
                                            topLine.Debit = timeVar;
                                            topLine.Credit = 0;
                                            topLine.VatDate = U_DocDate;
                                            topLineUf.Fields.Item("U_LineNumRef").Value = line.U_LineNum;
                                            topLineUf.Fields.Item("U_MOREntry").Value = line.U_BaseEntry;
                                            topLineUf.Fields.Item("U_MORDocNum").Value = line.U_BaseDocNum;
                                            topLineUf.Fields.Item("U_CostType").Value = "V";
                                            if (isBranchEnabled)
                                                topLine.BPLID = BranchCode;
                                            topLine.Add();
                                            transRecordsCount++;

                                            // Credit to the WIP offset account, balancing the
                                            // resource offset debit for timeVar.
                                            topLine.AccountCode = accounts.WIPOffsetAccount;
                                            if (!string.IsNullOrEmpty(line.U_Project))
                                                topLine.ProjectCode = line.U_Project;
                                            if ((wipOffsetAccount) != "N")
                                            {
                                                if (!string.IsNullOrEmpty(line.U_OcrCode))
                                                    topLine.CostingCode = line.U_OcrCode;
                                                if (!string.IsNullOrEmpty(line.U_OcrCode2))
                                                    topLine.CostingCode2 = line.U_OcrCode2;
                                                if (!string.IsNullOrEmpty(line.U_OcrCode3))
                                                    topLine.CostingCode3 = line.U_OcrCode3;
                                                if (!string.IsNullOrEmpty(line.U_OcrCode4))
                                                    topLine.CostingCode4 = line.U_OcrCode4;
                                                if (!string.IsNullOrEmpty(line.U_OcrCode5))
                                                    topLine.CostingCode5 = line.U_OcrCode5;
                                            }

                                            topLine.LineMemo = memo;
                                            topLine.Reference2 = line.U_BaseDocNum;
                                            topLine.Reference1 = reference1;
                                            topLine.Debit = 0;
                                            topLine.Credit = timeVar;
                                            topLine.VatDate = U_DocDate;
                                            topLineUf.Fields.Item("U_LineNumRef").Value = line.U_LineNum;
                                            topLineUf.Fields.Item("U_MOREntry").Value = line.U_BaseEntry;
                                            topLineUf.Fields.Item("U_MORDocNum").Value = line.U_BaseDocNum;
                                            topLineUf.Fields.Item("U_CostType").Value = "V";
                                            if (isBranchEnabled)
                                                topLine.BPLID = BranchCode;
                                            topLine.Add();
                                            transRecordsCount++;
                                        }

                                        // Closing debit for variable overhead, posted to the
                                        // recording line's account.
                                        topLine.AccountCode = defaultTimeAccount;
                                        if (!string.IsNullOrEmpty(line.U_Project))
                                            topLine.ProjectCode = line.U_Project;
                                        if ((defaultTimeAccType) != "N")
                                        {
                                            if (!string.IsNullOrEmpty(line.U_OcrCode))
                                                topLine.CostingCode = line.U_OcrCode;
                                            if (!string.IsNullOrEmpty(line.U_OcrCode2))
                                                topLine.CostingCode2 = line.U_OcrCode2;
                                            if (!string.IsNullOrEmpty(line.U_OcrCode3))
                                                topLine.CostingCode3 = line.U_OcrCode3;
                                            if (!string.IsNullOrEmpty(line.U_OcrCode4))
                                                topLine.CostingCode4 = line.U_OcrCode4;
                                            if (!string.IsNullOrEmpty(line.U_OcrCode5))
                                                topLine.CostingCode5 = line.U_OcrCode5;
                                        }

                                        topLine.Reference2 = line.U_BaseDocNum;
                                        topLine.Reference1 = reference1;
                                        topLine.LineMemo = memo;
                                        // The debit equals the credit on the variable overhead
                                        // account, so the block nets to zero.
                                        topLine.Debit = timeVar;
                                        topLine.Credit = 0;
                                        topLine.VatDate = U_DocDate;
                                        topLineUf.Fields.Item("U_LineNumRef").Value = line.U_LineNum;
                                        topLineUf.Fields.Item("U_MOREntry").Value = line.U_BaseEntry;
                                        topLineUf.Fields.Item("U_MORDocNum").Value = line.U_BaseDocNum;
                                        topLineUf.Fields.Item("U_CostType").Value = "V";
                                        if (isBranchEnabled)
                                            topLine.BPLID = BranchCode;
                                        topLine.Add();
                                        transRecordsCount++;
                                    }
                                    // The next row repeats all three blocks for the same recording
                                    // line, with the same amounts and references.
                                    rs.MoveNext();
                                }
                            }
                        }
                    }
                }
             
                // The header's Reference2 gets only the base document number of the last recording
                // line processed. It stays empty when no line passed the filled and resource
                // checks.
                oJournalEntry.Reference2 = docNum;
                // The entry and the line count are handed over together; the count is zero when
                // nothing was posted. Passing by ref hands over the variable itself.
                CreateJournalEntry(ref oJournalEntry, transRecordsCount);
            }
            catch (Exception ex)
            {
                // Any failure, including the UDOException thrown above, reaches the caller as a
                // plain Exception with the same message and the original as InnerException. A
                // caller that catches UDOException by type will not match it here.
                throw new Exception(ex.Message, ex);
            }
        }
    }
}
