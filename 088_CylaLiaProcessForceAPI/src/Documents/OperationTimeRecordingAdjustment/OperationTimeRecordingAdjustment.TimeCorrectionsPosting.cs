/*
 * Posts the ledger effect of an operation time recording adjustment. For every filled adjustment
 * line whose resource has an activity code, it compares the line's time, fixed and variable costs
 * with those of the referenced base line, and turns each non-zero difference into journal lines.
 * The base line comes from an earlier adjustment or from an operation time recording, chosen by
 * U_BaseType. A bookings query gives the accounts for each booking row, and the company flag
 * UseProdPL decides whether resource and WIP offset lines sit between the booking account line and
 * the line's own account line. All lines are collected in one SAP Business One JournalEntries
 * object, which CreateJournalEntry receives at the end together with the line count and the
 * distinct order numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.DI.Tools.Accounting;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecording;
using CylaLia.ProcessForce.API.Tools;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    internal partial class OperationTimeRecordingAdjustment : UDOBean, IOperationTimeRecordingAdjustment
    {
        /// <summary>
        /// Builds one journal entry for the cost differences of this document and hands it to
        /// CreateJournalEntry. It reads DocNum, U_BaseType, U_BaseEntry, U_PostingDate, U_DocDate
        /// and Lines from the current object, so these must be loaded before the call. Within each
        /// cost kind the debits and credits have equal amounts, so every group of two or four lines
        /// balances. Any exception is rethrown as a plain Exception, with the original kept as the
        /// inner exception. This includes the UDOException raised when a booking account is
        /// missing.
        /// </summary>
        private void TimeCorrectionsPosting()
        {
            // Counts journal lines added through Lines.Add, not journal entries. For each booking
            // row and each non-zero cost kind it grows by 2 without offsets and by 4 with them.
            // For example, one row with all three kinds non-zero and UseProdPL on adds 12.
            int createdJournalEntries = 0;
            try
            {
                // The adjustment's document number becomes Reference1 of every journal line this
                // method adds, which ties the entry back to this document.
                string memo = DocNum.ToString();
                // This single object collects the lines for all adjustment lines, booking rows and
                // cost kinds. It is only handed on at the end, through CreateJournalEntry.
                SAPbobsCOM.JournalEntries journalEntry = ConnectionHolder.GetCompany(Token).GetBusinessObject(SAPbobsCOM.BoObjectTypes.oJournalEntries);
                // Stays null when U_BaseType matches neither case below. The inner switch then
                // picks no case either, the correction costs stay 0, and the full cost of each
                // line is treated as the difference.
                UDOBean baseDocument = null;

                // When branches are active, every journal line added here gets its BPLID set to
                // the one branch code worked out below.
                bool branchEnabled = CylaLia.Core.DI.Tools.ItemUtils.BrancheEnabled(Token);
                // Keeps -1 when branches are off; in that case BPLID is never written, so the
                // value is not used.
                int branchCode = -1;
                // Holds the manufacturing order number shared by the lines seen so far, or 0 once
                // they disagree. It is passed to PrepareMemo for the journal line remarks.
                int docNumRef = 0;

                // Loads the base document named by U_BaseEntry, using the factory type that
                // matches U_BaseType. The comparison is an exact, case-sensitive string match.
                switch (U_BaseType)
                {
                    case "CT_PF_OperTRecAdj":
                        {
                            // The base is another adjustment. GetByKey loads it by its entry, so
                            // its Lines can later be searched by line number.
                            baseDocument = UdoFactoryClass.CreateDocument(Token, ObjectTypes.OperationTimeRecordingAdjustment);
                            (baseDocument as IOperationTimeRecordingAdjustment).GetByKey(U_BaseEntry.ToString());
                            break;
                        }
                    case "CT_PF_OperTimeRec":
                        {
                            // The base is an operation time recording. Its lines supply the time,
                            // fixed and variable costs that this adjustment's lines are compared
                            // with.
                            baseDocument = UdoFactoryClass.CreateDocument(Token, ObjectTypes.OperationTimeRecording);
                            (baseDocument as IOperationTimeRecording).GetByKey(U_BaseEntry.ToString());
                            break;
                        }
                }
                // The branch is taken from the order on the first line only and is then reused for
                // every journal line of this document.
                if (branchEnabled)
                {
                    // SetCurrentLine moves the Lines cursor to row 0, so that Lines.U_MORDocEntry
                    // reads that row's order entry.
                    Lines.SetCurrentLine(0);
                    branchCode = Tools.ItemUtils.GetMorBranchCode(Token, Lines.U_MORDocEntry);
                }

                // Reads the company-wide UseProdPL setting from OADM. Only Y, in either letter
                // case, turns on the extra resource offset and WIP offset lines for each cost
                // kind.
                bool resourceOffsetAccountEnabled = QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "UseProdPL").Equals("Y", StringComparison.InvariantCultureIgnoreCase);
                // Seeds docNumRef with the first line's order number before the loop checks the
                // other lines against it.
                IOperationTimeRecordingAdjustmentLines fLine = Lines.First();
                if (fLine != null)
                {
                    // TryParse leaves docNumRef at 0 when U_MORDocNum is empty or not an integer.
                    // For example, an empty value or "12A" both give 0.
                    Int32.TryParse(fLine.U_MORDocNum, out docNumRef);
                }
                // Collects the distinct non-empty order numbers of all lines, filled or not, in
                // the order they are first seen. CreateJournalEntry receives this list.
                List<string> listOfMOROrders = new List<string>();
                // Rounds amounts to the configured number of amount decimal places. It is used on
                // both operands of every difference and again on the result.
                RoundingTools rounder = new RoundingTools(Token);
                foreach (IOperationTimeRecordingAdjustmentLines line in Lines)
                {
                    // Costs of the matched base line. They stay 0 when no base line is read, for
                    // example when U_BaseType matches neither case.
                    double correctionTimeCoast, correctionFixedCoast, correcitonVarableCoast;
                    correctionTimeCoast = correctionFixedCoast = correcitonVarableCoast = 0;
                    int docNumCheck = 0;
                    // Lines whose order number does not parse give 0 here and leave docNumRef
                    // unchanged.
                    Int32.TryParse(line.U_MORDocNum, out docNumCheck);
                    if (docNumCheck > 0)
                    {
                        // A line with a positive order number that differs from docNumRef resets
                        // it to 0, and 0 never matches a positive number again. Example: orders
                        // 100, 100, 100 keep 100, while 100, 200, 100 end at 0.
                        if (docNumRef != docNumCheck)
                        {
                            docNumRef = 0;
                        }
                    }
                    // Empty order numbers are not listed. Contains keeps each number only once,
                    // and its comparison is ordinal and case-sensitive.
                    if (!string.IsNullOrEmpty(line.U_MORDocNum))
                    {
                        if (!listOfMOROrders.Contains(line.U_MORDocNum))
                        {
                            listOfMOROrders.Add(line.U_MORDocNum);
                        }
                    }
                    // Rows that IsRowFilled rejects still add their order number above, but they
                    // post nothing.
                    if ((line as OperationTimeRecordingAdjustmentLines).IsRowFilled())
                    {

                        // Looks up the resource's activity code in @CT_PF_ORSC by U_RscCode. The
                        // value is only tested for emptiness, so a resource without an activity
                        // code produces no journal lines for its line.
                        string resActCode = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_ORSC", "U_ResActCode", "U_RscCode", line.U_RscCode);
                        if (!string.IsNullOrEmpty(resActCode))
                        {
                            // Picks the base line's costs according to the base document type. The
                            // two cases are alike except for the line types they cast to.
                            switch (U_BaseType)
                            {
                                case "CT_PF_OperTRecAdj":
                                    {
                                        // Finds the filled base row whose U_LineNum equals this
                                        // line's U_BaseLineNum. Single throws when no row or more
                                        // than one row matches, and the outer catch then aborts
                                        // the whole posting.
                                        OperationTimeRecordingAdjustmentLines baseLine =
                                            ((baseDocument as IOperationTimeRecordingAdjustment).Lines)
                                                .Single(a => a.IsRowFilled() && a.U_LineNum == line.U_BaseLineNum) as
                                                OperationTimeRecordingAdjustmentLines;
                                        // The base adjustment line's U_TimeCost, U_FixedCost and
                                        // U_VariableCost become the amounts subtracted below, so
                                        // only the change from that adjustment to this one is
                                        // posted.
                                        correctionTimeCoast = (baseLine as OperationTimeRecordingAdjustmentLines).U_TimeCost;
                                        correctionFixedCoast = (baseLine as OperationTimeRecordingAdjustmentLines).U_FixedCost;
                                        correcitonVarableCoast = (baseLine as OperationTimeRecordingAdjustmentLines).U_VariableCost;
                                        break;
                                    }
                                case "CT_PF_OperTimeRec":
                                    {
                                        // Same lookup against the time recording lines. Each
                                        // element is cast to IOperationTimeRecordingLines so that
                                        // IsRowFilled can be called; Single again needs exactly
                                        // one match.
                                        OperationTimeRecordingLines baseLine =
                                            ((baseDocument as IOperationTimeRecording).Lines)
                                                .Single(a => (a as IOperationTimeRecordingLines).IsRowFilled() && a.U_LineNum == line.U_BaseLineNum) as
                                                OperationTimeRecordingLines;
                                        // The time recording line's three costs become the amounts
                                        // subtracted below.
                                        correctionTimeCoast = (baseLine as OperationTimeRecordingLines).U_TimeCost;
                                        correctionFixedCoast = (baseLine as OperationTimeRecordingLines).U_FixedCost;
                                        correcitonVarableCoast = (baseLine as OperationTimeRecordingLines).U_VariableCost;
                                        break;
                                    }

                            }

                            // TimeBookingTools turns U_TimeType into a single character, which is
                            // passed to the bookings query as text.
                            string timeType = TimeBookingTools.GetCharTimeType(line.U_TimeType).ToString();
                            // Converts the TimeSpan to decimal hours for the bookings query. For
                            // example, 1 h 30 min is 5400 s, and 5400 / 3600 = 1.5.
                            double durationInHours = ((double)line.U_WorkingHours.TotalSeconds / 3600);
                            // The adjustment line's own account takes the opposite side from the
                            // booking account in every group below.
                            string timeAccount = line.U_AcctCode;
                            // Looked up once per adjustment line. It decides whether costing codes
                            // are copied onto the lines posted to timeAccount.
                            string timeAccountType = this.GetAccountType(timeAccount);


                            // Each difference rounds both operands first and then the result, so
                            // floating-point noise cannot leave a tiny non-zero amount. Example
                            // with two decimals: 120.456 - 100.123 becomes 120.46 - 100.12, which
                            // rounds to 20.34. A base cost higher than the line cost gives a
                            // negative difference.
                            double timeDifferentialTimeCost = rounder.RoundToAmountDecimalPlaces(rounder.RoundToAmountDecimalPlaces(line.U_TimeCost) - rounder.RoundToAmountDecimalPlaces(correctionTimeCoast));
                            // Fixed cost difference, computed the same way. For example, a line at
                            // 30.00 against a base at 45.50 gives -15.50.
                            double timeDifferentialFixedCost = rounder.RoundToAmountDecimalPlaces(rounder.RoundToAmountDecimalPlaces(line.U_FixedCost) - rounder.RoundToAmountDecimalPlaces(correctionFixedCoast));
                            // Variable cost difference, computed the same way. For example, 12.005
                            // against 12.004 rounds to 12.01 - 12.00 = 0.01 with two decimals.
                            double timeDifferentialVariableCost = rounder.RoundToAmountDecimalPlaces(rounder.RoundToAmountDecimalPlaces(line.U_VariableCost) - rounder.RoundToAmountDecimalPlaces(correcitonVarableCoast));

                            // When all three differences are zero, the line skips the query and
                            // posts nothing. A zero difference in just one kind only skips that
                            // kind below.
                            if ((timeDifferentialTimeCost != 0) || (timeDifferentialFixedCost != 0) || (timeDifferentialVariableCost != 0))
                            {
                                // Returns the booking rows for this resource, time type, duration
                                // and manufacturing order line. Each row supplies the TimeAccount,
                                // TimeFixedOverheadAccount, TimeVariableOverheadAccount and
                                // NegAmount columns read below. The using block disposes the
                                // recordset after the rows are processed, and also when an
                                // exception leaves the block.
                                using (CTRecordset recordset = Queries.Query.SystemQueries.OperationAdjustmentTimeRecordingBookings(Token, durationInHours, timeType, line.U_RscCode, line.U_MORLineNum, line.U_MORDocEntry))
                                {
                                    if (recordset.RecordCount == 0)
                                    {
                                        // With no row there is no account to book against, so
                                        // posting stops with a translated message. The message
                                        // gives the 1-based row position; for example, CurrentPos
                                        // 2 is reported as row 3.
                                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TimeBookingAccountMissingForLine", ((line as ChildBeans).CurrentPos + 1)), UdoName);
                                    }
                                    if (recordset.RecordCount > 0)
                                    {
                                        // Every booking row repeats the full set of postings, so
                                        // two rows double the journal lines for this adjustment
                                        // line.
                                        recordset.MoveFirst();
                                        while (!recordset.EoF)
                                        {

                                            // The offset accounts are chosen from the resource,
                                            // the order entry and the document's posting date.
                                            // None of these arguments depends on the booking row.
                                            AccountPicker.OffsetAccounts offsetAccounts = AccountPicker.GetResourceOffsetAccounts(line.U_RscCode, line.U_MORDocEntry, U_PostingDate, Token);



                                            // The types of the two offset accounts decide, as the
                                            // other account types do, whether costing codes are
                                            // copied onto the offset lines.
                                            string wipOffsetAccountType = this.GetAccountType(offsetAccounts.WIPOffsetAccount);
                                            string resourceOffsetAccountType = this.GetAccountType(offsetAccounts.ResourceOffsetAccount);

                                            // NegAmount set to Y keeps a negative difference on
                                            // the usual side as a negative amount, instead of
                                            // swapping debit and credit. Example: a difference of
                                            // -15 posts Credit -15 on the booking account when the
                                            // flag is Y, and Debit 15 otherwise.
                                            bool negativeAmounts = recordset.Fields.Item("NegAmount").Value.ToString().Equals("Y", StringComparison.InvariantCultureIgnoreCase);
                                            // The line memo used on every line for this booking
                                            // row. It is built from the CT_PF_ATRJrnRemarks text
                                            // and docNumRef as it stands at this point of the
                                            // loop.
                                            string classicJournalRemarks = PrepareMemo("CT_PF_ATRJrnRemarks", docNumRef.ToString());

                                            // Time cost group, in order: booking TimeAccount on
                                            // the credit side, then, if enabled, the resource
                                            // offset on the debit side and the WIP offset on the
                                            // credit side, and finally the line's own account on
                                            // the debit side. With a difference of 20.34 and
                                            // offsets on, this gives Credit 20.34, Debit 20.34,
                                            // Credit 20.34, Debit 20.34, which balances.
                                            if (timeDifferentialTimeCost != 0)
                                            {
                                                // The field value is held as dynamic so it can be
                                                // passed to AccountCode and GetAccountType without a
                                                // cast. The binding happens at run time.
                                                dynamic timeDifferentialAccount = recordset.Fields.Item("TimeAccount").Value;
                                                journalEntry.Lines.AccountCode = timeDifferentialAccount;
                                                // The project is copied only when the adjustment
                                                // line has one. Otherwise the field keeps the
                                                // default of the blank line created by the previous
                                                // Add.
                                                if (!string.IsNullOrEmpty(line.U_Project))
                                                {
                                                    journalEntry.Lines.ProjectCode = line.U_Project;
                                                }
                                                // Costing codes 1 to 5 are attached only when
                                                // GetAccountType does not return N for this account,
                                                // and each one only when it is set on the adjustment
                                                // line.
                                                if (GetAccountType(timeDifferentialAccount) != "N")
                                                {
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode))
                                                    {
                                                        journalEntry.Lines.CostingCode = line.U_OcrCode;
                                                    }
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode2))
                                                    {
                                                        journalEntry.Lines.CostingCode2 = line.U_OcrCode2;
                                                    }
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode3))
                                                    {
                                                        journalEntry.Lines.CostingCode3 = line.U_OcrCode3;
                                                    }
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode4))
                                                    {
                                                        journalEntry.Lines.CostingCode4 = line.U_OcrCode4;
                                                    }
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode5))
                                                    {
                                                        journalEntry.Lines.CostingCode5 = line.U_OcrCode5;
                                                    }
                                                }

                                                // A positive difference credits the booking account.
                                                // A negative one credits a negative amount when
                                                // NegAmount is Y, and otherwise debits its absolute
                                                // value; for example, -8.40 gives Debit 8.40.
                                                if (timeDifferentialTimeCost > 0)
                                                {
                                                    journalEntry.Lines.Debit = 0;
                                                    journalEntry.Lines.Credit = timeDifferentialTimeCost;
                                                }
                                                else if (negativeAmounts)
                                                {
                                                    journalEntry.Lines.Debit = 0;
                                                    journalEntry.Lines.Credit = timeDifferentialTimeCost;
                                                }
                                                else
                                                {
                                                    journalEntry.Lines.Debit = timeDifferentialTimeCost * -1.0;
                                                    journalEntry.Lines.Credit = 0;
                                                }

                                                // Every journal line of this document carries the
                                                // same set of references: the memo, the document
                                                // number, the order number, the source line number
                                                // and the order entry. U_CostType marks the cost
                                                // kind, which is R for time cost.
                                                journalEntry.Lines.LineMemo = classicJournalRemarks;
                                                journalEntry.Lines.Reference1 = memo;
                                                journalEntry.Lines.Reference2 = line.U_MORDocNum;
                                                journalEntry.Lines.UserFields.Fields.Item("U_LineNumRef").Value = line.U_LineNum;
                                                journalEntry.Lines.UserFields.Fields.Item("U_MOREntry").Value = line.U_MORDocEntry;
                                                journalEntry.Lines.UserFields.Fields.Item("U_MORDocNum").Value = line.U_MORDocNum;
                                                journalEntry.Lines.UserFields.Fields.Item("U_CostType").Value = "R";
                                                // BPLID is written only when branches are enabled,
                                                // so the branch code is never -1 on a posted line.
                                                if (branchEnabled) { journalEntry.Lines.BPLID = branchCode; }
                                                // The VAT date is the document date. In this method
                                                // U_PostingDate is used only to pick the offset
                                                // accounts.
                                                journalEntry.Lines.VatDate = U_DocDate;

                                                // Add appends a new blank journal line and makes it
                                                // current, so the next assignments fill that new
                                                // line. The counter tracks how many lines were
                                                // added.
                                                journalEntry.Lines.Add();
                                                createdJournalEntries++;

                                                // With UseProdPL on, a resource offset debit and a
                                                // WIP offset credit of the same amount go in before
                                                // the line's own account. Without it the group is
                                                // just the booking line and the line account.
                                                if (resourceOffsetAccountEnabled)
                                                {
                                                    // The resource offset account comes from
                                                    // AccountPicker. Its type, read once per booking
                                                    // row, decides whether costing codes are copied.
                                                    journalEntry.Lines.AccountCode = offsetAccounts.ResourceOffsetAccount;
                                                    if (!string.IsNullOrEmpty(line.U_Project))
                                                    {
                                                        journalEntry.Lines.ProjectCode = line.U_Project;
                                                    }
                                                    if (resourceOffsetAccountType != "N")
                                                    {
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode))
                                                        {
                                                            journalEntry.Lines.CostingCode = line.U_OcrCode;
                                                        }
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode2))
                                                        {
                                                            journalEntry.Lines.CostingCode2 = line.U_OcrCode2;
                                                        }
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode3))
                                                        {
                                                            journalEntry.Lines.CostingCode3 = line.U_OcrCode3;
                                                        }
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode4))
                                                        {
                                                            journalEntry.Lines.CostingCode4 = line.U_OcrCode4;
                                                        }
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode5))
                                                        {
                                                            journalEntry.Lines.CostingCode5 = line.U_OcrCode5;
                                                        }
                                                    }

                                                    // This is the mirror of the booking line's sign
                                                    // rule. A positive difference is debited, a negative
                                                    // one is debited as a negative amount when NegAmount
                                                    // is Y, and otherwise its absolute value is
                                                    // credited. For example, -8.40 gives Credit 8.40
                                                    // here against Debit 8.40 on the booking account.
                                                    if (timeDifferentialTimeCost > 0)
                                                    {
                                                        journalEntry.Lines.Debit = timeDifferentialTimeCost;
                                                        journalEntry.Lines.Credit = 0;
                                                    }
                                                    else if (negativeAmounts)
                                                    {
                                                        journalEntry.Lines.Debit = timeDifferentialTimeCost;
                                                        journalEntry.Lines.Credit = 0;
                                                    }
                                                    else
                                                    {
                                                        journalEntry.Lines.Debit = 0;
                                                        journalEntry.Lines.Credit = timeDifferentialTimeCost * -1.0;
                                                    }
                                                    // The same references as the booking line, so the
                                                    // offset line can be traced to the same adjustment
                                                    // line and order, with U_CostType R.
                                                    journalEntry.Lines.LineMemo = classicJournalRemarks;
                                                    journalEntry.Lines.Reference1 = memo;
                                                    journalEntry.Lines.Reference2 = line.U_MORDocNum;
                                                    journalEntry.Lines.UserFields.Fields.Item("U_LineNumRef").Value = line.U_LineNum;
                                                    journalEntry.Lines.UserFields.Fields.Item("U_MOREntry").Value = line.U_MORDocEntry;
                                                    journalEntry.Lines.UserFields.Fields.Item("U_MORDocNum").Value = line.U_MORDocNum;
                                                    journalEntry.Lines.UserFields.Fields.Item("U_CostType").Value = "R";
                                                    if (branchEnabled) { journalEntry.Lines.BPLID = branchCode; }
                                                    journalEntry.Lines.VatDate = U_DocDate;
                                                    // Adds the resource offset line, which is the second
                                                    // line of the time cost group.
                                                    journalEntry.Lines.Add();
                                                    createdJournalEntries++;

                                                    // The WIP offset goes on the same side as the
                                                    // booking account, which balances the resource
                                                    // offset line just added.
                                                    journalEntry.Lines.AccountCode = offsetAccounts.WIPOffsetAccount;
                                                    if (!string.IsNullOrEmpty(line.U_Project))
                                                    {
                                                        journalEntry.Lines.ProjectCode = line.U_Project;
                                                    }
                                                    if (wipOffsetAccountType != "N")
                                                    {
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode))
                                                        {
                                                            journalEntry.Lines.CostingCode = line.U_OcrCode;
                                                        }
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode2))
                                                        {
                                                            journalEntry.Lines.CostingCode2 = line.U_OcrCode2;
                                                        }
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode3))
                                                        {
                                                            journalEntry.Lines.CostingCode3 = line.U_OcrCode3;
                                                        }
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode4))
                                                        {
                                                            journalEntry.Lines.CostingCode4 = line.U_OcrCode4;
                                                        }
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode5))
                                                        {
                                                            journalEntry.Lines.CostingCode5 = line.U_OcrCode5;
                                                        }
                                                    }
                                                    // Credit side again, as on the booking account. For
                                                    // example, 20.34 credits 20.34, and -8.40 without
                                                    // NegAmount debits 8.40.
                                                    if (timeDifferentialTimeCost > 0)
                                                    {
                                                        journalEntry.Lines.Debit = 0;
                                                        journalEntry.Lines.Credit = timeDifferentialTimeCost;
                                                    }
                                                    else if (negativeAmounts)
                                                    {
                                                        journalEntry.Lines.Debit = 0;
                                                        journalEntry.Lines.Credit = timeDifferentialTimeCost;
                                                    }
                                                    else
                                                    {
                                                        journalEntry.Lines.Debit = timeDifferentialTimeCost * -1.0;
                                                        journalEntry.Lines.Credit = 0;
                                                    }

                                                    journalEntry.Lines.LineMemo = classicJournalRemarks;
                                                    journalEntry.Lines.Reference1 = memo;
                                                    journalEntry.Lines.Reference2 = line.U_MORDocNum;
                                                    journalEntry.Lines.UserFields.Fields.Item("U_LineNumRef").Value = line.U_LineNum;
                                                    journalEntry.Lines.UserFields.Fields.Item("U_MOREntry").Value = line.U_MORDocEntry;
                                                    journalEntry.Lines.UserFields.Fields.Item("U_MORDocNum").Value = line.U_MORDocNum;
                                                    journalEntry.Lines.UserFields.Fields.Item("U_CostType").Value = "R";
                                                    if (branchEnabled) { journalEntry.Lines.BPLID = branchCode; }
                                                    journalEntry.Lines.VatDate = U_DocDate;
                                                    // Adds the WIP offset line, which closes the
                                                    // optional pair. The two offset lines cancel each
                                                    // other in amount.
                                                    journalEntry.Lines.Add();
                                                    createdJournalEntries++;
                                                }
                                                /// Przypisanie konta czasu
                                                journalEntry.Lines.AccountCode = timeAccount;
                                                // The adjustment line's U_AcctCode closes the group
                                                // on the side opposite the booking account. The
                                                // project is copied when set.
                                                if (!string.IsNullOrEmpty(line.U_Project))
                                                {
                                                    journalEntry.Lines.ProjectCode = line.U_Project;
                                                }
                                                // Costing codes on the line's own account depend on
                                                // timeAccountType, which was looked up once before
                                                // the bookings query.
                                                if (timeAccountType != "N")
                                                {
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode))
                                                    {
                                                        journalEntry.Lines.CostingCode = line.U_OcrCode;
                                                    }
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode2))
                                                    {
                                                        journalEntry.Lines.CostingCode2 = line.U_OcrCode2;
                                                    }
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode3))
                                                    {
                                                        journalEntry.Lines.CostingCode3 = line.U_OcrCode3;
                                                    }
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode4))
                                                    {
                                                        journalEntry.Lines.CostingCode4 = line.U_OcrCode4;
                                                    }
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode5))
                                                    {
                                                        journalEntry.Lines.CostingCode5 = line.U_OcrCode5;
                                                    }
                                                }
                                                // Debit side, the mirror of the booking line. A
                                                // difference of -15 without NegAmount gives Credit
                                                // 15 here against Debit 15 on TimeAccount.
                                                if (timeDifferentialTimeCost > 0)
                                                {
                                                    journalEntry.Lines.Debit = timeDifferentialTimeCost;
                                                    journalEntry.Lines.Credit = 0;
                                                }
                                                else if (negativeAmounts)
                                                {
                                                    journalEntry.Lines.Debit = timeDifferentialTimeCost;
                                                    journalEntry.Lines.Credit = 0;
                                                }
                                                else
                                                {
                                                    journalEntry.Lines.Debit = 0;
                                                    journalEntry.Lines.Credit = timeDifferentialTimeCost * -1.0;
                                                }

                                                journalEntry.Lines.LineMemo = classicJournalRemarks;
                                                journalEntry.Lines.Reference1 = memo;
                                                journalEntry.Lines.Reference2 = line.U_MORDocNum;
                                                journalEntry.Lines.UserFields.Fields.Item("U_LineNumRef").Value = line.U_LineNum;
                                                journalEntry.Lines.UserFields.Fields.Item("U_MOREntry").Value = line.U_MORDocEntry;
                                                journalEntry.Lines.UserFields.Fields.Item("U_MORDocNum").Value = line.U_MORDocNum;
                                                journalEntry.Lines.UserFields.Fields.Item("U_CostType").Value = "R";
                                                if (branchEnabled) { journalEntry.Lines.BPLID = branchCode; }
                                                journalEntry.Lines.VatDate = U_DocDate;
                                                // Adds the line account entry that ends the time
                                                // cost group, with U_CostType R like the rest of the
                                                // group.
                                                journalEntry.Lines.Add();
                                                createdJournalEntries++;
                                            }


                                            // Fixed overhead group. It follows the same pattern,
                                            // using TimeFixedOverheadAccount and U_CostType F.
                                            // Example: a line fixed cost of 30.00 against a base
                                            // of 45.50 gives -15.50. Without NegAmount the
                                            // overhead account is then debited 15.50 and the line
                                            // account credited 15.50.
                                            if (timeDifferentialFixedCost != 0)
                                            {
                                                // Reads the fixed overhead account from the current
                                                // booking row. It can differ from the TimeAccount
                                                // used above.
                                                dynamic timeDifferentialAccount = recordset.Fields.Item("TimeFixedOverheadAccount").Value;
                                                journalEntry.Lines.AccountCode = timeDifferentialAccount;
                                                if (!string.IsNullOrEmpty(line.U_Project))
                                                {
                                                    journalEntry.Lines.ProjectCode = line.U_Project;
                                                }
                                                // Costing codes are copied only when the fixed
                                                // overhead account's type is not N.
                                                if (GetAccountType(timeDifferentialAccount) != "N")
                                                {
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode))
                                                    {
                                                        journalEntry.Lines.CostingCode = line.U_OcrCode;
                                                    }
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode2))
                                                    {
                                                        journalEntry.Lines.CostingCode2 = line.U_OcrCode2;
                                                    }
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode3))
                                                    {
                                                        journalEntry.Lines.CostingCode3 = line.U_OcrCode3;
                                                    }
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode4))
                                                    {
                                                        journalEntry.Lines.CostingCode4 = line.U_OcrCode4;
                                                    }
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode5))
                                                    {
                                                        journalEntry.Lines.CostingCode5 = line.U_OcrCode5;
                                                    }
                                                }
                                                // A positive fixed difference credits the overhead
                                                // account. A negative one credits a negative amount
                                                // with NegAmount Y, and otherwise debits the
                                                // absolute value.
                                                if (timeDifferentialFixedCost > 0)
                                                {
                                                    journalEntry.Lines.Debit = 0;
                                                    journalEntry.Lines.Credit = timeDifferentialFixedCost;
                                                }
                                                else if (negativeAmounts)
                                                {
                                                    journalEntry.Lines.Debit = 0;
                                                    journalEntry.Lines.Credit = timeDifferentialFixedCost;
                                                }
                                                else
                                                {
                                                    journalEntry.Lines.Debit = timeDifferentialFixedCost * -1.0;
                                                    journalEntry.Lines.Credit = 0;
                                                }

                                                journalEntry.Lines.LineMemo = classicJournalRemarks;
                                                journalEntry.Lines.Reference1 = memo;
                                                journalEntry.Lines.Reference2 = line.U_MORDocNum;
                                                journalEntry.Lines.UserFields.Fields.Item("U_LineNumRef").Value = line.U_LineNum;
                                                journalEntry.Lines.UserFields.Fields.Item("U_MOREntry").Value = line.U_MORDocEntry;
                                                journalEntry.Lines.UserFields.Fields.Item("U_MORDocNum").Value = line.U_MORDocNum;
                                                // F marks these journal lines as fixed overhead, so
                                                // they can be told apart from the R and V lines of
                                                // the same adjustment line.
                                                journalEntry.Lines.UserFields.Fields.Item("U_CostType").Value = "F";
                                                if (branchEnabled) { journalEntry.Lines.BPLID = branchCode; }
                                                journalEntry.Lines.VatDate = U_DocDate;
                                                journalEntry.Lines.Add();
                                                createdJournalEntries++;

                                                // Optional offset pair for the fixed cost, present
                                                // only with UseProdPL: resource offset on the debit
                                                // side, then WIP offset on the credit side.
                                                if (resourceOffsetAccountEnabled)
                                                {
                                                    journalEntry.Lines.AccountCode = offsetAccounts.ResourceOffsetAccount;
                                                    if (!string.IsNullOrEmpty(line.U_Project))
                                                    {
                                                        journalEntry.Lines.ProjectCode = line.U_Project;
                                                    }
                                                    if (resourceOffsetAccountType != "N")
                                                    {
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode))
                                                        {
                                                            journalEntry.Lines.CostingCode = line.U_OcrCode;
                                                        }
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode2))
                                                        {
                                                            journalEntry.Lines.CostingCode2 = line.U_OcrCode2;
                                                        }
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode3))
                                                        {
                                                            journalEntry.Lines.CostingCode3 = line.U_OcrCode3;
                                                        }
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode4))
                                                        {
                                                            journalEntry.Lines.CostingCode4 = line.U_OcrCode4;
                                                        }
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode5))
                                                        {
                                                            journalEntry.Lines.CostingCode5 = line.U_OcrCode5;
                                                        }
                                                    }

                                                    // The resource offset takes the debit side for the
                                                    // fixed cost, using the same sign rule as the time
                                                    // cost group.
                                                    if (timeDifferentialFixedCost > 0)
                                                    {
                                                        journalEntry.Lines.Debit = timeDifferentialFixedCost;
                                                        journalEntry.Lines.Credit = 0;
                                                    }
                                                    else if (negativeAmounts)
                                                    {
                                                        journalEntry.Lines.Debit = timeDifferentialFixedCost;
                                                        journalEntry.Lines.Credit = 0;
                                                    }
                                                    else
                                                    {
                                                        journalEntry.Lines.Debit = 0;
                                                        journalEntry.Lines.Credit = timeDifferentialFixedCost * -1.0;
                                                    }
                                                    journalEntry.Lines.LineMemo = classicJournalRemarks;
                                                    journalEntry.Lines.Reference1 = memo;
                                                    journalEntry.Lines.Reference2 = line.U_MORDocNum;
                                                    journalEntry.Lines.UserFields.Fields.Item("U_LineNumRef").Value = line.U_LineNum;
                                                    journalEntry.Lines.UserFields.Fields.Item("U_MOREntry").Value = line.U_MORDocEntry;
                                                    journalEntry.Lines.UserFields.Fields.Item("U_MORDocNum").Value = line.U_MORDocNum;
                                                    journalEntry.Lines.UserFields.Fields.Item("U_CostType").Value = "F";
                                                    if (branchEnabled) { journalEntry.Lines.BPLID = branchCode; }
                                                    journalEntry.Lines.VatDate = U_DocDate;
                                                    journalEntry.Lines.Add();
                                                    createdJournalEntries++;

                                                    // The WIP offset for the fixed cost mirrors the
                                                    // overhead account's side, so the pair nets to zero.
                                                    journalEntry.Lines.AccountCode = offsetAccounts.WIPOffsetAccount;
                                                    if (!string.IsNullOrEmpty(line.U_Project))
                                                    {
                                                        journalEntry.Lines.ProjectCode = line.U_Project;
                                                    }
                                                    if (wipOffsetAccountType != "N")
                                                    {
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode))
                                                        {
                                                            journalEntry.Lines.CostingCode = line.U_OcrCode;
                                                        }
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode2))
                                                        {
                                                            journalEntry.Lines.CostingCode2 = line.U_OcrCode2;
                                                        }
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode3))
                                                        {
                                                            journalEntry.Lines.CostingCode3 = line.U_OcrCode3;
                                                        }
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode4))
                                                        {
                                                            journalEntry.Lines.CostingCode4 = line.U_OcrCode4;
                                                        }
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode5))
                                                        {
                                                            journalEntry.Lines.CostingCode5 = line.U_OcrCode5;
                                                        }
                                                    }
                                                    // Credit side, like the fixed overhead account. For
                                                    // example, 15.50 credits 15.50.
                                                    if (timeDifferentialFixedCost > 0)
                                                    {
                                                        journalEntry.Lines.Debit = 0;
                                                        journalEntry.Lines.Credit = timeDifferentialFixedCost;
                                                    }
                                                    else if (negativeAmounts)
                                                    {
                                                        journalEntry.Lines.Debit = 0;
                                                        journalEntry.Lines.Credit = timeDifferentialFixedCost;
                                                    }
                                                    else
                                                    {
                                                        journalEntry.Lines.Debit = timeDifferentialFixedCost * -1.0;
                                                        journalEntry.Lines.Credit = 0;
                                                    }

                                                    journalEntry.Lines.LineMemo = classicJournalRemarks;
                                                    journalEntry.Lines.Reference1 = memo;
                                                    journalEntry.Lines.Reference2 = line.U_MORDocNum;
                                                    journalEntry.Lines.UserFields.Fields.Item("U_LineNumRef").Value = line.U_LineNum;
                                                    journalEntry.Lines.UserFields.Fields.Item("U_MOREntry").Value = line.U_MORDocEntry;
                                                    journalEntry.Lines.UserFields.Fields.Item("U_MORDocNum").Value = line.U_MORDocNum;
                                                    journalEntry.Lines.UserFields.Fields.Item("U_CostType").Value = "F";
                                                    if (branchEnabled) { journalEntry.Lines.BPLID = branchCode; }
                                                    journalEntry.Lines.VatDate = U_DocDate;
                                                    journalEntry.Lines.Add();
                                                    createdJournalEntries++;
                                                }
                                                /// Przypisanie konta czasu
                                                journalEntry.Lines.AccountCode = timeAccount;
                                                // The line's own account closes the fixed overhead
                                                // group. It takes the same account as in the time
                                                // group, with U_CostType F.
                                                if (!string.IsNullOrEmpty(line.U_Project))
                                                {
                                                    journalEntry.Lines.ProjectCode = line.U_Project;
                                                }
                                                if (timeAccountType != "N")
                                                {
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode))
                                                    {
                                                        journalEntry.Lines.CostingCode = line.U_OcrCode;
                                                    }
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode2))
                                                    {
                                                        journalEntry.Lines.CostingCode2 = line.U_OcrCode2;
                                                    }
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode3))
                                                    {
                                                        journalEntry.Lines.CostingCode3 = line.U_OcrCode3;
                                                    }
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode4))
                                                    {
                                                        journalEntry.Lines.CostingCode4 = line.U_OcrCode4;
                                                    }
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode5))
                                                    {
                                                        journalEntry.Lines.CostingCode5 = line.U_OcrCode5;
                                                    }
                                                }
                                                // Debit side, which balances the fixed overhead
                                                // line. With the earlier example of -15.50 and no
                                                // NegAmount, this gives Credit 15.50.
                                                if (timeDifferentialFixedCost > 0)
                                                {
                                                    journalEntry.Lines.Debit = timeDifferentialFixedCost;
                                                    journalEntry.Lines.Credit = 0;
                                                }
                                                else if (negativeAmounts)
                                                {
                                                    journalEntry.Lines.Debit = timeDifferentialFixedCost;
                                                    journalEntry.Lines.Credit = 0;
                                                }
                                                else
                                                {
                                                    journalEntry.Lines.Debit = 0;
                                                    journalEntry.Lines.Credit = timeDifferentialFixedCost * -1.0;
                                                }

                                                journalEntry.Lines.LineMemo = classicJournalRemarks;
                                                journalEntry.Lines.Reference1 = memo;
                                                journalEntry.Lines.Reference2 = line.U_MORDocNum;
                                                journalEntry.Lines.UserFields.Fields.Item("U_LineNumRef").Value = line.U_LineNum;
                                                journalEntry.Lines.UserFields.Fields.Item("U_MOREntry").Value = line.U_MORDocEntry;
                                                journalEntry.Lines.UserFields.Fields.Item("U_MORDocNum").Value = line.U_MORDocNum;
                                                journalEntry.Lines.UserFields.Fields.Item("U_CostType").Value = "F";
                                                if (branchEnabled) { journalEntry.Lines.BPLID = branchCode; }
                                                journalEntry.Lines.VatDate = U_DocDate;
                                                // Adds the last line of the fixed group; the counter
                                                // now includes its 2 or 4 lines.
                                                journalEntry.Lines.Add();
                                                createdJournalEntries++;
                                            }


                                            // Variable overhead group. It follows the same
                                            // pattern, using TimeVariableOverheadAccount and
                                            // U_CostType V. Example: a difference of 0.01 credits
                                            // the overhead account 0.01 and debits the line
                                            // account 0.01. The offsets add Debit 0.01 and Credit
                                            // 0.01 when enabled.
                                            if (timeDifferentialVariableCost != 0)
                                            {
                                                // Reads the variable overhead account from the
                                                // current booking row.
                                                dynamic timeDifferentialAccount = recordset.Fields.Item("TimeVariableOverheadAccount").Value;
                                                journalEntry.Lines.AccountCode = timeDifferentialAccount;
                                                if (!string.IsNullOrEmpty(line.U_Project))
                                                {
                                                    journalEntry.Lines.ProjectCode = line.U_Project;
                                                }
                                                // Costing codes are copied only when the variable
                                                // overhead account's type is not N.
                                                if (GetAccountType(timeDifferentialAccount) != "N")
                                                {
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode))
                                                    {
                                                        journalEntry.Lines.CostingCode = line.U_OcrCode;
                                                    }
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode2))
                                                    {
                                                        journalEntry.Lines.CostingCode2 = line.U_OcrCode2;
                                                    }
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode3))
                                                    {
                                                        journalEntry.Lines.CostingCode3 = line.U_OcrCode3;
                                                    }
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode4))
                                                    {
                                                        journalEntry.Lines.CostingCode4 = line.U_OcrCode4;
                                                    }
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode5))
                                                    {
                                                        journalEntry.Lines.CostingCode5 = line.U_OcrCode5;
                                                    }
                                                }
                                                // A positive variable difference credits the
                                                // overhead account. A negative one credits a
                                                // negative amount with NegAmount Y, and otherwise
                                                // debits the absolute value.
                                                if (timeDifferentialVariableCost > 0)
                                                {
                                                    journalEntry.Lines.Debit = 0;
                                                    journalEntry.Lines.Credit = timeDifferentialVariableCost;
                                                }
                                                else if (negativeAmounts)
                                                {
                                                    journalEntry.Lines.Debit = 0;
                                                    journalEntry.Lines.Credit = timeDifferentialVariableCost;
                                                }
                                                else
                                                {
                                                    journalEntry.Lines.Debit = timeDifferentialVariableCost * -1.0;
                                                    journalEntry.Lines.Credit = 0;
                                                }

                                                journalEntry.Lines.LineMemo = classicJournalRemarks;
                                                journalEntry.Lines.Reference1 = memo;
                                                journalEntry.Lines.Reference2 = line.U_MORDocNum;
                                                journalEntry.Lines.UserFields.Fields.Item("U_LineNumRef").Value = line.U_LineNum;
                                                journalEntry.Lines.UserFields.Fields.Item("U_MOREntry").Value = line.U_MORDocEntry;
                                                journalEntry.Lines.UserFields.Fields.Item("U_MORDocNum").Value = line.U_MORDocNum;
                                                // V marks these journal lines as variable overhead.
                                                journalEntry.Lines.UserFields.Fields.Item("U_CostType").Value = "V";
                                                if (branchEnabled) { journalEntry.Lines.BPLID = branchCode; }
                                                journalEntry.Lines.VatDate = U_DocDate;
                                                journalEntry.Lines.Add();
                                                createdJournalEntries++;

                                                // Optional offset pair for the variable cost,
                                                // present only with UseProdPL.
                                                if (resourceOffsetAccountEnabled)
                                                {
                                                    journalEntry.Lines.AccountCode = offsetAccounts.ResourceOffsetAccount;
                                                    if (!string.IsNullOrEmpty(line.U_Project))
                                                    {
                                                        journalEntry.Lines.ProjectCode = line.U_Project;
                                                    }
                                                    if (resourceOffsetAccountType != "N")
                                                    {
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode))
                                                        {
                                                            journalEntry.Lines.CostingCode = line.U_OcrCode;
                                                        }
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode2))
                                                        {
                                                            journalEntry.Lines.CostingCode2 = line.U_OcrCode2;
                                                        }
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode3))
                                                        {
                                                            journalEntry.Lines.CostingCode3 = line.U_OcrCode3;
                                                        }
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode4))
                                                        {
                                                            journalEntry.Lines.CostingCode4 = line.U_OcrCode4;
                                                        }
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode5))
                                                        {
                                                            journalEntry.Lines.CostingCode5 = line.U_OcrCode5;
                                                        }
                                                    }

                                                    // The resource offset takes the debit side for the
                                                    // variable cost, under the same sign rule.
                                                    if (timeDifferentialVariableCost > 0)
                                                    {
                                                        journalEntry.Lines.Debit = timeDifferentialVariableCost;
                                                        journalEntry.Lines.Credit = 0;
                                                    }
                                                    else if (negativeAmounts)
                                                    {
                                                        journalEntry.Lines.Debit = timeDifferentialVariableCost;
                                                        journalEntry.Lines.Credit = 0;
                                                    }
                                                    else
                                                    {
                                                        journalEntry.Lines.Debit = 0;
                                                        journalEntry.Lines.Credit = timeDifferentialVariableCost * -1.0;
                                                    }
                                                    journalEntry.Lines.LineMemo = classicJournalRemarks;
                                                    journalEntry.Lines.Reference1 = memo;
                                                    journalEntry.Lines.Reference2 = line.U_MORDocNum;
                                                    journalEntry.Lines.UserFields.Fields.Item("U_LineNumRef").Value = line.U_LineNum;
                                                    journalEntry.Lines.UserFields.Fields.Item("U_MOREntry").Value = line.U_MORDocEntry;
                                                    journalEntry.Lines.UserFields.Fields.Item("U_MORDocNum").Value = line.U_MORDocNum;
                                                    journalEntry.Lines.UserFields.Fields.Item("U_CostType").Value = "V";
                                                    if (branchEnabled) { journalEntry.Lines.BPLID = branchCode; }
                                                    journalEntry.Lines.VatDate = U_DocDate;
                                                    journalEntry.Lines.Add();
                                                    createdJournalEntries++;

                                                    // The WIP offset for the variable cost mirrors the
                                                    // overhead account's side.
                                                    journalEntry.Lines.AccountCode = offsetAccounts.WIPOffsetAccount;
                                                    if (!string.IsNullOrEmpty(line.U_Project))
                                                    {
                                                        journalEntry.Lines.ProjectCode = line.U_Project;
                                                    }
                                                    if (wipOffsetAccountType != "N")
                                                    {
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode))
                                                        {
                                                            journalEntry.Lines.CostingCode = line.U_OcrCode;
                                                        }
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode2))
                                                        {
                                                            journalEntry.Lines.CostingCode2 = line.U_OcrCode2;
                                                        }
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode3))
                                                        {
                                                            journalEntry.Lines.CostingCode3 = line.U_OcrCode3;
                                                        }
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode4))
                                                        {
                                                            journalEntry.Lines.CostingCode4 = line.U_OcrCode4;
                                                        }
                                                        if (!string.IsNullOrEmpty(line.U_OcrCode5))
                                                        {
                                                            journalEntry.Lines.CostingCode5 = line.U_OcrCode5;
                                                        }
                                                    }
                                                    // Credit side, like the variable overhead account.
                                                    if (timeDifferentialVariableCost > 0)
                                                    {
                                                        journalEntry.Lines.Debit = 0;
                                                        journalEntry.Lines.Credit = timeDifferentialVariableCost;
                                                    }
                                                    else if (negativeAmounts)
                                                    {
                                                        journalEntry.Lines.Debit = 0;
                                                        journalEntry.Lines.Credit = timeDifferentialVariableCost;
                                                    }
                                                    else
                                                    {
                                                        journalEntry.Lines.Debit = timeDifferentialVariableCost * -1.0;
                                                        journalEntry.Lines.Credit = 0;
                                                    }

                                                    journalEntry.Lines.LineMemo = classicJournalRemarks;
                                                    journalEntry.Lines.Reference1 = memo;
                                                    journalEntry.Lines.Reference2 = line.U_MORDocNum;
                                                    journalEntry.Lines.UserFields.Fields.Item("U_LineNumRef").Value = line.U_LineNum;
                                                    journalEntry.Lines.UserFields.Fields.Item("U_MOREntry").Value = line.U_MORDocEntry;
                                                    journalEntry.Lines.UserFields.Fields.Item("U_MORDocNum").Value = line.U_MORDocNum;
                                                    journalEntry.Lines.UserFields.Fields.Item("U_CostType").Value = "V";
                                                    if (branchEnabled) { journalEntry.Lines.BPLID = branchCode; }
                                                    journalEntry.Lines.VatDate = U_DocDate;
                                                    journalEntry.Lines.Add();
                                                    createdJournalEntries++;
                                                }
                                                // The line's own account closes the variable
                                                // overhead group on the side opposite the overhead
                                                // account.
                                                journalEntry.Lines.AccountCode = timeAccount;
                                                if (!string.IsNullOrEmpty(line.U_Project))
                                                {
                                                    journalEntry.Lines.ProjectCode = line.U_Project;
                                                }
                                                if (timeAccountType != "N")
                                                {
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode))
                                                    {
                                                        journalEntry.Lines.CostingCode = line.U_OcrCode;
                                                    }
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode2))
                                                    {
                                                        journalEntry.Lines.CostingCode2 = line.U_OcrCode2;
                                                    }
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode3))
                                                    {
                                                        journalEntry.Lines.CostingCode3 = line.U_OcrCode3;
                                                    }
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode4))
                                                    {
                                                        journalEntry.Lines.CostingCode4 = line.U_OcrCode4;
                                                    }
                                                    if (!string.IsNullOrEmpty(line.U_OcrCode5))
                                                    {
                                                        journalEntry.Lines.CostingCode5 = line.U_OcrCode5;
                                                    }
                                                }
                                                // Debit side for a positive difference. A negative
                                                // difference is debited as a negative amount with
                                                // NegAmount Y, and otherwise its absolute value is
                                                // credited.
                                                if (timeDifferentialVariableCost > 0)
                                                {
                                                    journalEntry.Lines.Debit = timeDifferentialVariableCost;
                                                    journalEntry.Lines.Credit = 0;
                                                }
                                                else if (negativeAmounts)
                                                {
                                                    journalEntry.Lines.Debit = timeDifferentialVariableCost;
                                                    journalEntry.Lines.Credit = 0;
                                                }
                                                else
                                                {
                                                    journalEntry.Lines.Debit = 0;
                                                    journalEntry.Lines.Credit = timeDifferentialVariableCost * -1.0;
                                                }

                                                journalEntry.Lines.LineMemo = classicJournalRemarks;
                                                journalEntry.Lines.Reference1 = memo;
                                                journalEntry.Lines.Reference2 = line.U_MORDocNum;
                                                journalEntry.Lines.UserFields.Fields.Item("U_LineNumRef").Value = line.U_LineNum;
                                                journalEntry.Lines.UserFields.Fields.Item("U_MOREntry").Value = line.U_MORDocEntry;
                                                journalEntry.Lines.UserFields.Fields.Item("U_MORDocNum").Value = line.U_MORDocNum;
                                                journalEntry.Lines.UserFields.Fields.Item("U_CostType").Value = "V";
                                                if (branchEnabled) { journalEntry.Lines.BPLID = branchCode; }
                                                journalEntry.Lines.VatDate = U_DocDate;
                                                // Adds the last line of the variable group for this
                                                // booking row.
                                                journalEntry.Lines.Add();
                                                createdJournalEntries++;
                                            }

                                            // Moves to the next booking row. Without this call the
                                            // loop would never reach EoF.
                                            recordset.MoveNext();
                                        }
                                    }




                                }
                            }
                        }

                    }

                }
                // Hands over every collected line at once, together with the line count and the
                // order numbers. The count is 0 when no line produced a non-zero difference.
                CreateJournalEntry(ref journalEntry, createdJournalEntries, listOfMOROrders);
            }
            catch (Exception ex)
            {
                // Wraps any failure in a plain Exception with the same message. Callers therefore
                // see Exception rather than the original type, which remains available as
                // InnerException.
                throw new Exception(ex.Message, ex);
            }

        }
    }
}
