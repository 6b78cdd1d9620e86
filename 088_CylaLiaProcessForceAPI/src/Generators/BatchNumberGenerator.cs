/*
 * Builds batch numbers and supplementary batch numbers for an item from the batch template
 * assigned to it, then optionally wraps them with the statuses and dates a new batch starts with.
 * Each template formula has its placeholders replaced by quoted N'...' SQL literals. A formula
 * that starts with Call or Exec is sent as a command; any other formula is run as a SELECT
 * expression, and the first column of the result, trimmed, is the generated value. Each %Counter%
 * use increments the template's counter, and the template is saved with Update inside a
 * transaction on the token. The generator opens and commits that transaction itself only when the
 * caller has none, and it rolls back on failure. CheckIfThereIsMORBatchNumber decides whether a
 * number already stored on the MOR row is reused instead of evaluating the formula, and
 * RollbackBatchCounters subtracts counter increments that GenerateBatches reported through its out
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.BatchTemplate;
using PostSharp.Patterns.Diagnostics;
using static CylaLia.ProcessForce.API.Queries.Query;

namespace CylaLia.ProcessForce.API.Generators
{
    /// <summary>
    /// All members are static and keep no state between calls, so every call reloads the template
    /// and settings by item code and works through the connection held for the given token.
    /// </summary>
    public class BatchNumberGenerator
    {
        /// <summary>
        /// Reads a shelf-time text such as "30d12h": the digits before a single 'd' go into Days
        /// and the optional digits before 'h' go into Hours. So "30d12h" gives Days 30 and Hours
        /// 12, and "7d" gives Days 7 with the Hours group unsuccessful. The pattern is not
        /// anchored. When a text holds no "d" part, the Days value is empty and the Convert.ToInt32
        /// calls below throw a FormatException.
        /// </summary>
        private const string RegexPattern = @"(?<Days>(\d+))d{1}((?<Hours>(\d+))h)*";

        /// <summary>
        /// Doubles every single quote so a value can sit inside an N'...' literal, so O'Hara
        /// becomes O''Hara. A null value stays null, and string interpolation renders null as
        /// nothing, which gives the literal N''.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Returns the code of the batch template linked to the item, taken from the first column
        /// of the lookup's first row. It throws BatchTemplateNotFoundException, with the item code
        /// in the translated message, when the lookup returns no rows.
        /// </summary>
        private static string FindBatchTampate(string Token, string ItemCode)
        {
            // The recordset is obtained before the try, so the finally block below only covers
            // reading from it.
            var rs = SystemQueries.FindBatchTampate(Token, ItemCode);
            try
            {
                if (rs.RecordCount == 0)
                {
                    throw new BatchTemplateNotFoundException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateNotFound", ItemCode));
                }
                // Only the first row is read, so if the lookup returned several rows, the others
                // are ignored.
                return rs.Fields.Item(0).Value;
            }
            finally
            {
                // Runs on both the return path and the not-found throw, so the recordset's memory
                // is released either way.
                rs.CleanMemory();
            }
        }


        /// <summary>
        /// Produces one pair of (batch number, supplementary number). The batch number comes either
        /// from the MOR row or from the template formula. The supplementary number always comes
        /// from the supplementary formula. Counter increments are saved with the template before
        /// the method returns.
        /// </summary>
        public static Tuple<string, string> GenerateBatch(string Token, string ItemCode, string Classification, string MORNumber = "", string PickNumber = "")
        {
            // This check runs before the try, so the BatchGeneratorEmptyItemCodeException leaves
            // directly to the caller, and no transaction has been started at that point.
            if (string.IsNullOrEmpty(ItemCode))
            {
                throw new BatchGeneratorEmptyItemCodeException(Translation.GetTranslatedMessage("CT_PF_BatchGeneratorItemCodeIsEmpty"));
            }

            // Remembers whether the caller already had a transaction on this token. Only when it
            // did not does this method start and commit its own transaction, so a caller's
            // transaction is never committed from here.
            var transactionSet = ConnectionHolder.InTransaction(Token);

            // The template lookup is also outside the try, so a missing template raises
            // BatchTemplateNotFoundException unwrapped and before any transaction is opened.
            var batchTempalteCode = FindBatchTampate(Token, ItemCode);
            var batchNumber = string.Empty;
            var supBatchNumber = string.Empty;

            try
            {
                if (!transactionSet)
                {
                    ConnectionHolder.StartTransaction(Token);
                }
                batchNumber = "";
                // A single QueryManager is reused for the main formula and then for the
                // supplementary formula. Its CommandText is overwritten before each Execute.
                var qm = new QueryManager();

                // Loads the full template document by code. Its formulas, date formats and both
                // counters are read from this object, and the counter changes made below are kept
                // in memory until Update saves them.
                IBatchTemplate batchTemplate = UdoFactoryClass.CreateDocument(Token, ObjectTypes.BatchTemplate);
                batchTemplate.GetByKey(batchTempalteCode);

                // Passes no revision, so the MOR match below compares only the item code. When the
                // check succeeds, the stored U_DistNumber of the @CT_PF_OMOR row whose DocNum
                // equals MORNumber becomes the batch number, and the main formula and its counter
                // are left untouched.
                if (CheckIfThereIsMORBatchNumber(Token,MORNumber, ItemCode))
                {
                    batchNumber = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OMOR", "U_DistNumber", "DocNum", MORNumber);
                }
                else
                {
                    var formula = batchTemplate.U_Template;
                    // A classification is required only when the formula actually uses
                    // %Classification%. This check happens before any replacement, so the method
                    // fails before any counter is incremented.
                    if (formula.Contains("%Classification%") && string.IsNullOrEmpty(Classification))
                    {
                        throw new BatchGenaratorClassificationNotFoundException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateClassificationNotFound"));
                    }

                    if (formula.Contains("%Date%"))
                    {
                        // The date comes from the company's date and time for this token, not from
                        // the local clock. It is formatted with the template's U_DateFormat, so a
                        // format of yyyyMMdd inserts an eight-digit text such as N'<yyyyMMdd>'.
                        var now = ConnectionHolder.GetCompanyDateTime(Token);
                        var dateToReplace = now.ToString(batchTemplate.U_DateFormat);
                        formula = formula.Replace("%Date%", $"N'{dateToReplace}'");
                    }

                    if (formula.Contains("%MORDN%"))
                    {
                        // Each text placeholder is wrapped as a Unicode literal after its quotes
                        // are doubled. An empty MORNumber therefore becomes N''.
                        formula = formula.Replace("%MORDN%", $"N'{EscapeSqlText(MORNumber)}'");
                    }

                    if (formula.Contains("%PORDN%"))
                    {
                        formula = formula.Replace("%PORDN%", $"N'{EscapeSqlText(PickNumber)}'");
                    }

                    if (formula.Contains("%Classification%"))
                    {
                        formula = formula.Replace("%Classification%", $"N'{EscapeSqlText(Classification)}'");
                    }

                    if (formula.Contains("%ItemCode%"))
                    {
                        formula = formula.Replace("%ItemCode%", $"N'{EscapeSqlText(ItemCode)}'");
                    }

                    if (formula.Contains("%Counter%"))
                    {
                        // The current counter value is inserted as a text literal, and then the
                        // in-memory counter is incremented. For example, with U_Counter at 41, the
                        // formula gets '41' and the template holds 42 when Update runs. The
                        // increment happens only when the placeholder is present.
                        formula = formula.Replace("%Counter%", $"'{batchTemplate.U_Counter}'");
                        ++batchTemplate.U_Counter;
                    }

                    // A formula starting with Call or Exec (in any letter case) is treated as a
                    // complete command and sent unchanged. Every other formula is taken as an
                    // expression to be selected.
                    if (formula.StartsWith("Call", StringComparison.InvariantCultureIgnoreCase) || formula.StartsWith("Exec", StringComparison.InvariantCultureIgnoreCase))
                    {
                        qm.CommandText = formula;
                    }
                    else
                    {
                        // A blank formula is turned into Select N'' so the query still returns one
                        // column. That empty result later triggers the CT_PF_ErrorInBatchTemplate
                        // exception.
                        formula = "Select " + (string.IsNullOrWhiteSpace(formula) ? "N''" : formula);
                        // On SQL Server a SELECT needs no FROM clause. For any other database
                        // type, the one-row DUMMY table is appended so the expression still yields
                        // exactly one row.
                        if (ConnectionHolder.DbType == DatabaseType.SQL)
                            qm.CommandText = formula;
                        else
                            qm.CommandText = formula + " FROM DUMMY";
                    }

                    var rs = qm.Execute(Token);
                    // Reads column 0 of the current row and trims it, so leading or trailing
                    // spaces produced by the expression never reach the batch number or the length
                    // check.
                    batchNumber = rs.Fields.Item(0).Value.Trim();
                }

                {
                    // The supplementary formula is always evaluated, including when the batch
                    // number was taken from the MOR row.
                    supBatchNumber = batchTemplate.U_SuppTemplate;
                    if (string.IsNullOrEmpty(supBatchNumber))
                    {
                        // An empty supplementary template is replaced by an empty-string
                        // expression, so the SELECT below returns an empty supplementary number
                        // instead of failing.
                        supBatchNumber = " '' ";
                    }

                    if (supBatchNumber.Contains("%Classification%") && string.IsNullOrEmpty(Classification))
                    {
                        throw new BatchGenaratorClassificationNotFoundException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateClassificationNotFound"));
                    }

                    if (supBatchNumber.Contains("%Date%"))
                    {
                        // This block takes the date from DateTime.Now and formats it with
                        // U_SuppDateFormat. The main formula above uses the company date instead.
                        var now = DateTime.Now;
                        var dateToReplace = now.ToString(batchTemplate.U_SuppDateFormat);
                        supBatchNumber = supBatchNumber.Replace("%Date%", "N'" + dateToReplace + "'");
                    }

                    if (supBatchNumber.Contains("%MORDN%"))
                    {
                        supBatchNumber = supBatchNumber.Replace("%MORDN%", "N'" + EscapeSqlText(MORNumber) + "'");
                    }

                    if (supBatchNumber.Contains("%PORDN%"))
                    {
                        supBatchNumber = supBatchNumber.Replace("%PORDN%", "N'" + EscapeSqlText(PickNumber) + "'");
                    }

                    if (supBatchNumber.Contains("%Classification%"))
                    {
                        supBatchNumber = supBatchNumber.Replace("%Classification%", "N'" + EscapeSqlText(Classification) + "'");
                    }

                    if (supBatchNumber.Contains("%ItemCode%"))
                    {
                        supBatchNumber = supBatchNumber.Replace("%ItemCode%", "N'" + EscapeSqlText(ItemCode) + "'");
                    }

                    if (supBatchNumber.Contains("%Counter%"))
                    {
                        supBatchNumber = supBatchNumber.Replace("%Counter%", "'" + batchTemplate.U_SuppCounter + "'");
                        // Uses the separate supplementary counter. Like the main counter, the
                        // supplementary counter gets its current value inserted and is then
                        // incremented in memory.
                        ++batchTemplate.U_SuppCounter;
                    }

                    if (supBatchNumber.StartsWith("Call", StringComparison.InvariantCultureIgnoreCase) || supBatchNumber.StartsWith("Exec", StringComparison.InvariantCultureIgnoreCase))
                    {
                        qm.CommandText = supBatchNumber;
                    }
                    else
                    {
                        supBatchNumber = "Select " + supBatchNumber;
                        if (ConnectionHolder.DbType == DatabaseType.SQL)
                            qm.CommandText = supBatchNumber;
                        else
                            qm.CommandText = supBatchNumber + " FROM DUMMY";
                    }
                    // The same QueryManager runs the supplementary command, and its recordset is
                    // released once the value has been read.
                    var rs = qm.Execute(Token);
                    supBatchNumber = rs.Fields.Item(0).Value.Trim();
                    rs.CleanMemory();
                }

                // Both lengths are checked after both values exist but before Update. A value
                // longer than 36 characters throws, the transaction is rolled back, and the
                // counter increments are never saved.
                if (supBatchNumber.Length > 36)
                {
                    throw new BatchGenaratorExpressionToLongException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateFormulaToLong", supBatchNumber));
                }

                if (batchNumber.Length > 36)
                {
                    throw new BatchGenaratorExpressionToLongException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateFormulaToLong", batchNumber));
                }

                ((BatchTemplate)batchTemplate).Generate = true;
                // Saves the template with its incremented counters. The Generate flag is set on
                // the concrete BatchTemplate just before this call.
                batchTemplate.Update();


                if (!transactionSet)
                {
                    // Commits only the transaction this method opened. When the caller owns the
                    // transaction, committing is left to the caller.
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);
                }

                // This check runs after the commit. With a transaction owned by this method, the
                // counter changes are therefore already saved when the empty-number exception is
                // thrown. The message is the translated CT_PF_ErrorInBatchTemplate text followed
                // by the template code, and the general catch below recognises it by that prefix.
                if (string.IsNullOrEmpty(batchNumber))
                {
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_ErrorInBatchTemplate") + batchTempalteCode);
                }
            }
            catch (BatchGeneratorEmptyItemCodeException)
            {
                // The rollback runs whenever any transaction is open on the token, including one
                // the caller started. The exception is then rethrown unchanged.
                if (ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }
                throw;
            }
            catch (BatchGenaratorClassificationNotFoundException)
            {
                if (ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }
                throw;
            }
            catch (BatchGenaratorExpressionToLongException)
            {
                if (ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }
                throw;
            }
            catch (SQLQueryException sqlException)
            {
                // Query failures end the transaction, then log two errors: the SQL message, and a
                // generic message naming the item. The original SQLQueryException is then
                // rethrown.
                if (ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }
                ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_QueryError", sqlException.Message), true, sqlException);
                ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_BatchSerialGeneratedError", ItemCode), true);
                throw;
            }
            catch (Exception exception)
            {
                if (ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }

                // An exception whose message starts with the translated CT_PF_ErrorInBatchTemplate
                // text is rethrown as is. Every other exception is wrapped in
                // BatchTemplateGenerationFailedException, with the item code and classification in
                // the message and the original as the inner exception.
                if (exception.Message.StartsWith(Translation.GetTranslatedMessage("CT_PF_ErrorInBatchTemplate")))
                {
                    throw;
                }

                throw new BatchTemplateGenerationFailedException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateGeneratorExceptionFailed", ItemCode, Classification), exception);
            }

            // Reached only on success. A tuple with an empty batch number is never returned,
            // because the empty case throws above.
            return new Tuple<string, string>(batchNumber, supBatchNumber);
        }

        /// <summary>
        /// Produces numberofbatches pairs within one transaction. The template is loaded once,
        /// counters are incremented in memory on each pass, and Update runs once after the loop, so
        /// either all increments are saved or none are.
        /// </summary>
        [Obsolete("Implementation new mechanism, please use GenerateBatches")]
        public static List<Tuple<string, string>> GenerateBatch(string Token, string ItemCode, string Classification, int numberofbatches, string MORNumber = "", string PickNumber = "")
        {
            var returndata = new List<Tuple<string, string>>();
            if (string.IsNullOrEmpty(ItemCode))
            {
                throw new BatchGeneratorEmptyItemCodeException(Translation.GetTranslatedMessage("CT_PF_BatchGeneratorItemCodeIsEmpty"));
            }
            var transactionSet = ConnectionHolder.InTransaction(Token);

            var batchTempalteCode = FindBatchTampate(Token, ItemCode);
           
            try
            {
                if (!transactionSet)
                {
                    ConnectionHolder.StartTransaction(Token);
                }
                

                IBatchTemplate batchTemplate = UdoFactoryClass.CreateDocument(Token, ObjectTypes.BatchTemplate);
                batchTemplate.GetByKey(batchTempalteCode);


                // A count of zero or less skips the loop. The template is still updated, the
                // transaction is still committed, and an empty list is returned.
                for (var formulaGeneratorCounter = 0; formulaGeneratorCounter < numberofbatches; formulaGeneratorCounter++)
                {
                    var batchNumber = string.Empty;
                    var qm = new QueryManager();
                    // The MOR check is repeated on every pass. When it succeeds, every pair
                    // receives the same stored MOR number, while the supplementary formula is
                    // still evaluated and its counter still increments on each pass.
                    if (CheckIfThereIsMORBatchNumber(Token, MORNumber, ItemCode))
                    {
                        batchNumber = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OMOR", "U_DistNumber", "DocNum", MORNumber);
                    }
                    else
                    {
                        // Each pass starts again from the unmodified template formula. Only the
                        // counter value differs between passes, so a formula with %Counter% gives
                        // consecutive values, such as '41', '42', '43' for three batches.
                        var formula = batchTemplate.U_Template;
                        if (formula.Contains("%Classification%") && string.IsNullOrEmpty(Classification))
                        {
                            throw new BatchGenaratorClassificationNotFoundException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateClassificationNotFound"));
                        }

                        if (formula.Contains("%Date%"))
                        {
                            var now = ConnectionHolder.GetCompanyDateTime(Token);
                            var dateToReplace = now.ToString(batchTemplate.U_DateFormat);
                            formula = formula.Replace("%Date%", $"N'{dateToReplace}'");
                        }

                        if (formula.Contains("%MORDN%"))
                        {
                            formula = formula.Replace("%MORDN%", $"N'{EscapeSqlText(MORNumber)}'");
                        }

                        if (formula.Contains("%PORDN%"))
                        {
                            formula = formula.Replace("%PORDN%", $"N'{EscapeSqlText(PickNumber)}'");
                        }

                        if (formula.Contains("%Classification%"))
                        {
                            formula = formula.Replace("%Classification%", $"N'{EscapeSqlText(Classification)}'");
                        }

                        if (formula.Contains("%ItemCode%"))
                        {
                            formula = formula.Replace("%ItemCode%", $"N'{EscapeSqlText(ItemCode)}'");
                        }

                        if (formula.Contains("%Counter%"))
                        {
                            formula = formula.Replace("%Counter%", $"'{batchTemplate.U_Counter}'");
                            ++batchTemplate.U_Counter;
                        }

                        if (formula.StartsWith("Call", StringComparison.InvariantCultureIgnoreCase) || formula.StartsWith("Exec", StringComparison.InvariantCultureIgnoreCase))
                        {
                            qm.CommandText = formula;
                        }
                        else
                        {
                            formula = "Select " + formula;
                            if (ConnectionHolder.DbType == DatabaseType.SQL)
                                qm.CommandText = formula;
                            else
                                qm.CommandText = formula + " FROM DUMMY";
                        }

                        var rs = qm.Execute(Token);
                        batchNumber = rs.Fields.Item(0).Value.Trim();
                    }

                    // Here the supplementary template is not replaced when empty at this point.
                    // The empty case is handled just before the query is built.
                    var supBatchNumber = batchTemplate.U_SuppTemplate;
                    if (supBatchNumber.Contains("%Classification%") && string.IsNullOrEmpty(Classification))
                    {
                        throw new BatchGenaratorClassificationNotFoundException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateClassificationNotFound"));
                    }

                    if (supBatchNumber.Contains("%Date%"))
                    {
                        var now = ConnectionHolder.GetCompanyDateTime(Token);
                        var dateToReplace = now.ToString(batchTemplate.U_SuppDateFormat);
                        supBatchNumber = supBatchNumber.Replace("%Date%", "N'" + dateToReplace + "'");
                    }

                    if (supBatchNumber.Contains("%MORDN%"))
                    {
                        supBatchNumber = supBatchNumber.Replace("%MORDN%", "N'" + EscapeSqlText(MORNumber) + "'");
                    }

                    if (supBatchNumber.Contains("%PORDN%"))
                    {
                        supBatchNumber = supBatchNumber.Replace("%PORDN%", "N'" + EscapeSqlText(PickNumber) + "'");
                    }

                    if (supBatchNumber.Contains("%Classification%"))
                    {
                        supBatchNumber = supBatchNumber.Replace("%Classification%", "N'" + EscapeSqlText(Classification) + "'");
                    }

                    if (supBatchNumber.Contains("%ItemCode%"))
                    {
                        supBatchNumber = supBatchNumber.Replace("%ItemCode%", "N'" + EscapeSqlText(ItemCode) + "'");
                    }

                    if (supBatchNumber.Contains("%Counter%"))
                    {
                        supBatchNumber = supBatchNumber.Replace("%Counter%", "'" + batchTemplate.U_SuppCounter + "'");
                        ++batchTemplate.U_SuppCounter;
                    }

                    if (supBatchNumber.StartsWith("Call", StringComparison.InvariantCultureIgnoreCase) || supBatchNumber.StartsWith("Exec", StringComparison.InvariantCultureIgnoreCase))
                    {
                        qm.CommandText = supBatchNumber;
                    }
                    else
                    {
                        // An empty supplementary template becomes Select '' so the query returns
                        // an empty string.
                        if (string.IsNullOrEmpty(supBatchNumber))
                        {
                            supBatchNumber = "Select " + supBatchNumber + "''";
                        }
                        else
                        {
                            supBatchNumber = "Select " + supBatchNumber;
                        }

                        if (ConnectionHolder.DbType == DatabaseType.SQL)
                            qm.CommandText = supBatchNumber;
                        else
                            qm.CommandText = supBatchNumber + " FROM DUMMY";
                    }
                    // The supplementary recordset is released on every pass. The recordset for the
                    // main formula is not released here.
                    var supRs = qm.Execute(Token);
                    supBatchNumber = supRs.Fields.Item(0).Value.Trim();
                    supRs.CleanMemory();

                    // The length limit is checked on every pass. A single value longer than 36
                    // characters aborts the whole run, and no pair is returned.
                    if (batchNumber.Length > 36)
                    {
                        throw new BatchGenaratorExpressionToLongException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateFormulaToLong", batchNumber));
                    }

                    if (supBatchNumber.Length > 36)
                    {
                        throw new BatchGenaratorExpressionToLongException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateFormulaToLong", supBatchNumber));
                    }

                    returndata.Add(new Tuple<string, string>(batchNumber, supBatchNumber));
                }
                ((BatchTemplate)batchTemplate).Generate = true;
                batchTemplate.Update();


                if (!transactionSet)
                {
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);
                }

                // Only the first pair's batch number is checked for emptiness. This check runs
                // after the commit, just as in the single-batch version.
                if (returndata != null && returndata.Count > 0 && string.IsNullOrEmpty(returndata.First().Item1))
                {
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_ErrorInBatchTemplate") + batchTempalteCode);
                }
            }
            catch (BatchGeneratorEmptyItemCodeException)
            {
                if (ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }
                throw;
            }
            catch (BatchGenaratorClassificationNotFoundException)
            {
                if (ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }
                throw;
            }
            catch (BatchGenaratorExpressionToLongException)
            {
                if (ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }
                throw;
            }
            catch (SQLQueryException sqlException)
            {
                if (ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }
                ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_QueryError", sqlException.Message), true, sqlException);
                ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_BatchSerialGeneratedError", ItemCode), true);
                throw;
            }
            catch (Exception exception)
            {
                if (ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }

                if (exception.Message.StartsWith(Translation.GetTranslatedMessage("CT_PF_ErrorInBatchTemplate")))
                {
                    throw;
                }

                throw new BatchTemplateGenerationFailedException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateGeneratorExceptionFailed", ItemCode, Classification), exception);
            }

            return returndata;
        }


        /// <summary>
        /// Convenience wrapper that asks GenerateBatches for one batch and returns its first
        /// result. If the list is empty, it returns an empty BatchNumberGeneratedResults.
        /// </summary>
        public static BatchNumberGeneratedResults GenerateBatch(string Token, string ItemCode, string Classification, string revisionCode, string revisionDscription, bool SAPDocument = true, string MORNumber = "", string PickNumber = "")
        {
            // These receive the counter increments from GenerateBatches. Because this method does
            // not return them, callers of this overload cannot pass them to RollbackBatchCounters.
            int ctr;
            int ctr1;
            var result = GenerateBatches(Token, ItemCode, Classification, revisionCode, revisionDscription, 1,
                out ctr, out ctr1, SAPDocument, MORNumber, PickNumber).FirstOrDefault();

            if (result != null)
            {
                return result;
            }
            return new BatchNumberGeneratedResults();
        }

        /// <summary>
        /// Builds full batch result objects from the pairs produced by the obsolete pair generator.
        /// Every result shares the same statuses and dates, which are computed once from the item's
        /// template details.
        /// </summary>
        [Obsolete("Implementation new mechanism, please use GenerateBatches")]
        public static List<BatchNumberGeneratedResults> GenerateBatch(string Token, string ItemCode, string Classification, string revisionCode, string revisionDscription, int numberOfBatches, bool SAPDocument = true, string MORNumber = "", string PickNumber = "")
        {
            // The base date for every expiry, consume and inspection date comes from
            // ExpiryDateGenerator for the same item, classification and documents.
            var date = ExpiryDateGenerator.Generate(Token, ItemCode, Classification, MORNumber, PickNumber);
            var returnData = new List<BatchNumberGeneratedResults>(); 
            // The loop below reads standardDistributionNumbers[i] for each i below
            // numberOfBatches, so it relies on this call returning exactly numberOfBatches pairs.
            var standardDistributionNumbers = GenerateBatch(Token, ItemCode, Classification, numberOfBatches, MORNumber, PickNumber);
            var globalBatchSettings = SystemQueries.GetGlobalBatchSettings(Token, ItemCode);
            string initialDistributionStatus;
            string initialQCStatus;

            // SAPDocument chooses which pair of columns in the global batch settings supplies the
            // initial distribution status and the initial QC status.
            if (SAPDocument)
            {
                initialDistributionStatus = globalBatchSettings.Fields.Item("U_SapDfBS").Value;
                initialQCStatus = globalBatchSettings.Fields.Item("U_SapDfQCS").Value;
            }
            else
            {
                initialDistributionStatus = globalBatchSettings.Fields.Item("U_PFDfBS").Value;
                initialQCStatus = globalBatchSettings.Fields.Item("U_PFDfQCS").Value;
            }
            globalBatchSettings.CleanMemory();

            // Only the first row of the template details is read. MoveFirst makes sure the fields
            // below come from that row.
            var batchDaysRs = SystemQueries.GetBatchTemplateDetails(Token, ItemCode);
            batchDaysRs.MoveFirst();

            // A flag counts as on only when its trimmed value is exactly "Y". Any other value,
            // including lowercase "y" or an empty value, leaves expiry or consumption off.
            bool expiryOn = batchDaysRs.Fields.Item("U_Expiry").Value.Trim() == "Y";
            bool consumEnabled = batchDaysRs.Fields.Item("U_Consume").Value.Trim() == "Y";
            string validityOn = batchDaysRs.Fields.Item("U_ShelfTime").Value;
            int consumptionWarningDays = batchDaysRs.Fields.Item("U_ConsWarn").Value;
            int expiryWarningDays = batchDaysRs.Fields.Item("U_ExpWarn").Value;
            int inspectionDays = batchDaysRs.Fields.Item("U_InspDays").Value;

            // DateTime.MinValue marks a date that is not used. A date stays at this value unless
            // its feature is enabled below.
            var inspectionDate = DateTime.MinValue;
            var nextInspectionDate = DateTime.MinValue;
            var warningExpiryDate = DateTime.MinValue;
            var warningConsumeDate = DateTime.MinValue;
            var expiryDate = DateTime.MinValue;
            var consumeDate = DateTime.MinValue;

            var regex = new Regex(RegexPattern);
            var match = regex.Match(validityOn);
            var daysGroup = match.Groups["Days"];
            var timeGroup = match.Groups["Hours"];
            // The shelf-time text is parsed once for all batches. For "30d12h", days is 30 and
            // hours is 12. For "14d", days is 14 and hours stays 0.
            var days = Convert.ToInt32(daysGroup.Value);
            var hours = 0;

            if (timeGroup.Success)
            {
                hours = Convert.ToInt32(timeGroup.Value);
            }

            // Inspection dates follow from the time part of the base date. With inspectionDays of
            // 10, the first inspection falls 10 days after the base date and the next one 20 days
            // after. A value of 0 or less leaves both dates at MinValue.
            if (inspectionDays > 0)
            {
                inspectionDate = date.Date.AddDays(inspectionDays);
                nextInspectionDate = date.Date.AddDays(2 * inspectionDays);
            }

            if (expiryOn)
            {
                // Expiry starts at midnight of the base date. With days 30 and hours 12, it falls
                // 30 days later at 12:00. A warning of 5 days then sets the warning date 5 days
                // earlier at the same hour.
                if (hours == 0)
                {
                    expiryDate = date.Date.AddDays(days);
                }
                else
                {
                    expiryDate = date.Date.AddDays(days).AddHours(hours);
                }
                warningExpiryDate = expiryDate.AddDays(expiryWarningDays * -1);
            }

            // The consume date uses the same day count but ignores the hours. With days 30 and a
            // consumption warning of 3, the consume date is 30 days after the base date and the
            // warning 27 days after, both at midnight.
            if (consumEnabled)
            {
                consumeDate = date.Date.AddDays(days);
                warningConsumeDate = consumeDate.AddDays(-1 * consumptionWarningDays);
            }

            batchDaysRs.CleanMemory();
            batchDaysRs.CleanMemory();


            // The default origin is looked up once and copied into every result.
            var defaultOrigin = ItemDetailsQueries.GetDefaultOrigin(Token, ItemCode);

            // Each result gets its own number pair and the same statuses, revision, origin and
            // dates. Last inspection and best-before dates stay at MinValue.
            for (var i = 0; i < numberOfBatches; i++)
            {
                var batchResult = new BatchNumberGeneratedResults();
                batchResult.SetStatus(initialDistributionStatus);
                batchResult.SetQCStatus(initialQCStatus);
                batchResult.DistNumber = standardDistributionNumbers[i].Item1;
                batchResult.SuppNumber = standardDistributionNumbers[i].Item2;
                batchResult.Revision = revisionCode;
                batchResult.RevisionDscription = revisionDscription;
                batchResult.WarningExpiryDate = warningExpiryDate;
                batchResult.ExpiryDate = expiryDate;
                batchResult.WarningConsumeDate = warningConsumeDate;
                batchResult.ConsumeDate = consumeDate;
                batchResult.InspectionDate = inspectionDate;
                batchResult.LastInspectionDate = DateTime.MinValue;
                batchResult.NextInspectionDate = nextInspectionDate;
                batchResult.Origin = defaultOrigin;
                batchResult.BestBeforeDate = DateTime.MinValue;
                // The company date is fetched on every pass and used for both the admission date
                // and the manufacturing date.
                var companyDateTime = ConnectionHolder.GetCompanyDate(Token);
                batchResult.AdmissionDate = companyDateTime;
                batchResult.ManufacturingDate = companyDateTime;
                returnData.Add(batchResult);
            }
 
            return returnData;
        }

        /// <summary>
        /// Current pair generator. It differs from the obsolete one in three ways: the MOR match
        /// also compares the revision, the stored MOR number is used only once with the count
        /// forced to 1, and the number of counter increments is reported through ctrFormula and
        /// ctrSupFormula so a caller can undo them with RollbackBatchCounters.
        /// </summary>
        public static List<Tuple<string, string>> GenerateBatches(string Token, string ItemCode, string Classification,
            string RevisionCode, int numberofbatches, out int ctrFormula, out int ctrSupFormula, string MORNumber = "", string PickNumber = "")
        {
            // The counters are reset before any work starts and count only the increments made
            // during this call.
            ctrFormula = 0;
            ctrSupFormula = 0;
            var returndata = new List<Tuple<string, string>>();
            if (string.IsNullOrEmpty(ItemCode))
            {
                throw new BatchGeneratorEmptyItemCodeException(Translation.GetTranslatedMessage("CT_PF_BatchGeneratorItemCodeIsEmpty"));
            }
            var transactionSet = ConnectionHolder.InTransaction(Token);

            var batchTempalteCode = FindBatchTampate(Token, ItemCode);
           
            try
            {
                if (!transactionSet)
                {
                    ConnectionHolder.StartTransaction(Token);
                }
                

                IBatchTemplate batchTemplate = UdoFactoryClass.CreateDocument(Token, ObjectTypes.BatchTemplate);
                batchTemplate.GetByKey(batchTempalteCode);

                // The MOR check and the lookup of the stored number both run once, before the
                // loop, instead of on every pass.
                var skipStandardFormulaGeneration = CheckIfThereIsMORBatchNumber(Token, MORNumber, ItemCode, RevisionCode);
                var batchNumberForMor = skipStandardFormulaGeneration ? QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OMOR", "U_DistNumber", "DocNum", MORNumber) : "";
                var batchNumber = "";
                var qm = new QueryManager();

                // When the MOR number is reused, exactly one pair is produced, whatever count was
                // requested. That single pass takes the MOR branch, so the main counter is not
                // touched.
                if (skipStandardFormulaGeneration)
                {
                    numberofbatches = 1;
                }

                for (var formulaGeneratorCounter = 0; formulaGeneratorCounter < numberofbatches; formulaGeneratorCounter++)
                {
                    if (skipStandardFormulaGeneration && formulaGeneratorCounter == 0)
                    {
                        batchNumber = batchNumberForMor;
                    }
                    else
                    {
                        var formula = batchTemplate.U_Template;
                        if (formula.Contains("%Classification%") && string.IsNullOrEmpty(Classification))
                        {
                            throw new BatchGenaratorClassificationNotFoundException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateClassificationNotFound"));
                        }

                        if (formula.Contains("%Date%"))
                        {
                            var now = ConnectionHolder.GetCompanyDateTime(Token);
                            var dateToReplace = now.ToString(batchTemplate.U_DateFormat);
                            formula = formula.Replace("%Date%", $"N'{dateToReplace}'");
                        }

                        if (formula.Contains("%MORDN%"))
                        {
                            formula = formula.Replace("%MORDN%", $"N'{EscapeSqlText(MORNumber)}'");
                        }

                        if (formula.Contains("%PORDN%"))
                        {
                            formula = formula.Replace("%PORDN%", $"N'{EscapeSqlText(PickNumber)}'");
                        }

                        if (formula.Contains("%Classification%"))
                        {
                            formula = formula.Replace("%Classification%", $"N'{EscapeSqlText(Classification)}'");
                        }

                        if (formula.Contains("%ItemCode%"))
                        {
                            formula = formula.Replace("%ItemCode%", $"N'{EscapeSqlText(ItemCode)}'");
                        }

                        if (formula.Contains("%Counter%"))
                        {
                            formula = formula.Replace("%Counter%", $"'{batchTemplate.U_Counter}'");
                            ++batchTemplate.U_Counter;
                            // Each increment of the main counter is also counted in ctrFormula.
                            // After three batches from a formula using %Counter%, ctrFormula is 3,
                            // which is the amount RollbackBatchCounters would subtract.
                            ++ctrFormula;
                        }

                        if (formula.StartsWith("Call", StringComparison.InvariantCultureIgnoreCase) || formula.StartsWith("Exec", StringComparison.InvariantCultureIgnoreCase))
                        {
                            qm.CommandText = formula;
                        }
                        else
                        {
                            formula = "Select " + formula;
                            if (ConnectionHolder.DbType == DatabaseType.SQL)
                                qm.CommandText = formula;
                            else
                                qm.CommandText = formula + " FROM DUMMY";
                        }

                        var rs = qm.Execute(Token);
                        batchNumber = rs.Fields.Item(0).Value.Trim();
                    }

                    // supBatchNumberStandard holds the value returned for the supplementary
                    // number. It starts empty on each pass and stays empty when no supplementary
                    // query runs.
                    var supBatchNumber = batchTemplate.U_SuppTemplate;
                    var supBatchNumberStandard = "";
                    if (supBatchNumber.Contains("%Classification%") && string.IsNullOrEmpty(Classification))
                    {
                        throw new BatchGenaratorClassificationNotFoundException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateClassificationNotFound"));
                    }

                    if (supBatchNumber.Contains("%Date%"))
                    {
                        var now = ConnectionHolder.GetCompanyDateTime(Token);
                        var dateToReplace = now.ToString(batchTemplate.U_SuppDateFormat);
                        supBatchNumber = supBatchNumber.Replace("%Date%", "N'" + dateToReplace + "'");
                    }

                    if (supBatchNumber.Contains("%MORDN%"))
                    {
                        supBatchNumber = supBatchNumber.Replace("%MORDN%", "N'" + EscapeSqlText(MORNumber) + "'");
                    }

                    if (supBatchNumber.Contains("%PORDN%"))
                    {
                        supBatchNumber = supBatchNumber.Replace("%PORDN%", "N'" + EscapeSqlText(PickNumber) + "'");
                    }

                    if (supBatchNumber.Contains("%Classification%"))
                    {
                        supBatchNumber = supBatchNumber.Replace("%Classification%", "N'" + EscapeSqlText(Classification) + "'");
                    }

                    if (supBatchNumber.Contains("%ItemCode%"))
                    {
                        supBatchNumber = supBatchNumber.Replace("%ItemCode%", "N'" + EscapeSqlText(ItemCode) + "'");
                    }

                    if (supBatchNumber.Contains("%Counter%"))
                    {
                        supBatchNumber = supBatchNumber.Replace("%Counter%", "'" + batchTemplate.U_SuppCounter + "'");
                        ++batchTemplate.U_SuppCounter;
                        // Supplementary increments are counted separately in ctrSupFormula, so
                        // RollbackBatchCounters can undo each counter by its own amount.
                        ++ctrSupFormula;
                    }

                    if (supBatchNumber.StartsWith("Call", StringComparison.InvariantCultureIgnoreCase) || supBatchNumber.StartsWith("Exec", StringComparison.InvariantCultureIgnoreCase))
                    {
                        qm.CommandText = supBatchNumber;
                    }
                    else
                    {
                        // After replacement, a supplementary formula that is empty or exactly ''
                        // runs no query and gives an empty supplementary number. This saves one
                        // database round trip per batch.
                        if (string.IsNullOrEmpty(supBatchNumber) || supBatchNumber.Equals("''"))
                        {
                            supBatchNumberStandard = "";
                        }
                        else
                        {
                            supBatchNumber = "Select " + supBatchNumber;
                            if (ConnectionHolder.DbType == DatabaseType.SQL)
                                qm.CommandText = supBatchNumber;
                            else
                                qm.CommandText = supBatchNumber + " FROM DUMMY";
                            var rs = qm.Execute(Token);
                            supBatchNumberStandard = rs.Fields.Item(0).Value.Trim();
                            rs.CleanMemory();
                        }
                    }

                    // Both length checks run before the pair is added. A value longer than 36
                    // characters aborts the run, and the open transaction is rolled back.
                    if (batchNumber.Length > 36)
                    {
                        throw new BatchGenaratorExpressionToLongException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateFormulaToLong", batchNumber));
                    }

                    if (supBatchNumberStandard.Length > 36)
                    {
                        throw new BatchGenaratorExpressionToLongException(Translation.GetTranslatedMessage(
                            "CT_PF_BatchTemplateFormulaToLong", supBatchNumberStandard));
                    }

                    returndata.Add(new Tuple<string, string>(batchNumber, supBatchNumberStandard));
                }
                ((BatchTemplate)batchTemplate).Generate = true;
                batchTemplate.Update();


                if (!transactionSet)
                {
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);
                }

                // As in the other generators, only the first pair is checked for an empty batch
                // number, and only after the commit.
                if (returndata != null && returndata.Count > 0 && string.IsNullOrEmpty(returndata.First().Item1))
                {
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_ErrorInBatchTemplate") + batchTempalteCode);
                }
            }
            catch (BatchGeneratorEmptyItemCodeException)
            {
                if (ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }
                throw;
            }
            catch (BatchGenaratorClassificationNotFoundException)
            {
                if (ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }
                throw;
            }
            catch (BatchGenaratorExpressionToLongException)
            {
                if (ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }
                throw;
            }
            catch (SQLQueryException sqlException)
            {
                if (ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }
                ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_QueryError", sqlException.Message), true, sqlException);
                ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_BatchSerialGeneratedError", ItemCode), true);
                throw;
            }
            catch (Exception exception)
            {
                if (ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }

                if (exception.Message.StartsWith(Translation.GetTranslatedMessage("CT_PF_ErrorInBatchTemplate")))
                {
                    throw;
                }

                throw new BatchTemplateGenerationFailedException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateGeneratorExceptionFailed", ItemCode, Classification), exception);
            }

            return returndata;
        }

        /// <summary>
        /// Returns only the initial statuses and dates for one batch of the item, with no batch
        /// number, supplementary number or revision set. The base date comes from the document
        /// entries of the MOR and the pick document instead of their numbers.
        /// </summary>
        internal static BatchNumberGeneratedResults GetBatchSettings(string token, string itemCode, string classification, bool isSAPDocument, int morDocEntry, int pickDocEntry)
        {
            var date = ExpiryDateGenerator.GenerateByDocEtries(token, itemCode, classification, morDocEntry, pickDocEntry);
            
            var globalBatchSettings = SystemQueries.GetGlobalBatchSettings(token, itemCode);
            // isSAPDocument selects the SAP columns or the PF columns for both initial statuses in
            // a single lookup.
            string initialDistributionStatus = globalBatchSettings.Fields.Item(isSAPDocument ? "U_SapDfBS" : "U_PFDfBS").Value;
            string initialQCStatus = globalBatchSettings.Fields.Item(isSAPDocument ? "U_SapDfQCS" : "U_PFDfQCS").Value;
            globalBatchSettings.CleanMemory();

            var batchDaysRs = SystemQueries.GetBatchTemplateDetails(token, itemCode);
            batchDaysRs.MoveFirst();

            bool expiryOn = batchDaysRs.Fields.Item("U_Expiry").Value.Trim() == "Y";
            bool consumEnabled = batchDaysRs.Fields.Item("U_Consume").Value.Trim() == "Y";
            string validityOn = batchDaysRs.Fields.Item("U_ShelfTime").Value;
            int consumptionWarningDays = batchDaysRs.Fields.Item("U_ConsWarn").Value;
            int expiryWarningDays = batchDaysRs.Fields.Item("U_ExpWarn").Value;
            int inspectionDays = batchDaysRs.Fields.Item("U_InspDays").Value;

            var inspectionDate = DateTime.MinValue;
            var nextInspectionDate = DateTime.MinValue;
            var warningExpiryDate = DateTime.MinValue;
            var warningConsumeDate = DateTime.MinValue;
            var expiryDate = DateTime.MinValue;
            var consumeDate = DateTime.MinValue;

            var regex = new Regex(RegexPattern);
            var match = regex.Match(validityOn);
            var daysGroup = match.Groups["Days"];
            var timeGroup = match.Groups["Hours"];
            // Same parsing as in the other builders: "30d12h" gives 30 days and 12 hours, and a
            // text without a "d" part throws a FormatException here.
            var days = Convert.ToInt32(daysGroup.Value);
            var hours = 0;

            if (timeGroup.Success)
            {
                hours = Convert.ToInt32(timeGroup.Value);
            }

            // The date rules match the other builders. Inspection is at the base date plus the
            // inspection days, and the next inspection at twice that offset. Expiry adds days and
            // hours. Consumption adds days only, and each warning date lies its warning days
            // before its date.
            if (inspectionDays > 0)
            {
                inspectionDate = date.Date.AddDays(inspectionDays);
                nextInspectionDate = date.Date.AddDays(2 * inspectionDays);
            }

            if (expiryOn)
            {
                if (hours == 0)
                {
                    expiryDate = date.Date.AddDays(days);
                }
                else
                {
                    expiryDate = date.Date.AddDays(days).AddHours(hours);
                }
                warningExpiryDate = expiryDate.AddDays(expiryWarningDays * -1);
            }

            if (consumEnabled)
            {
                consumeDate = date.Date.AddDays(days);
                warningConsumeDate = consumeDate.AddDays(-1 * consumptionWarningDays);
            }

            batchDaysRs.CleanMemory();

            var defaultOrigin = ItemDetailsQueries.GetDefaultOrigin(token, itemCode);

            // DistNumber, SuppNumber, Revision and RevisionDscription are left at whatever
            // BatchNumberGeneratedResults sets by default. Callers fill them in from a separate
            // generation call.
            var returnResult = new BatchNumberGeneratedResults();
            {
                returnResult.SetStatus(initialDistributionStatus);
                returnResult.SetQCStatus(initialQCStatus);
                returnResult.WarningExpiryDate = warningExpiryDate;
                returnResult.ExpiryDate = expiryDate;
                returnResult.WarningConsumeDate = warningConsumeDate;
                returnResult.ConsumeDate = consumeDate;
                returnResult.InspectionDate = inspectionDate;
                returnResult.LastInspectionDate = DateTime.MinValue;
                returnResult.NextInspectionDate = nextInspectionDate;
                returnResult.Origin = defaultOrigin;
                returnResult.BestBeforeDate = DateTime.MinValue;
                // Admission and manufacturing dates are both the company date for the token.
                var companyDateTime = ConnectionHolder.GetCompanyDate(token);
                returnResult.AdmissionDate = companyDateTime;
                returnResult.ManufacturingDate = companyDateTime;
            }

            return returnResult;
        }

        /// <summary>
        /// Current full generator. It produces the number pairs through the pair generator, then
        /// combines each pair with the statuses, dates and origin shared by all batches. Counter
        /// increments pass straight through the out parameters, so a caller whose later work fails
        /// can call RollbackBatchCounters with them.
        /// </summary>
        public static List<BatchNumberGeneratedResults> GenerateBatches(string Token, string ItemCode,
            string Classification, string revisionCode, string revisionDscription, int numberOfBatches, out int ctrFormula, out int ctrSupFormula,
            bool SAPDocument = true, string MORNumber = "", string PickNumber = "")
        {
            var date = ExpiryDateGenerator.Generate(Token, ItemCode, Classification, MORNumber, PickNumber);
            var returnData = new List<BatchNumberGeneratedResults>();
            // The MOR check is repeated here because the pair generator then returns a single
            // pair. The loop below indexes standardDistributionNumbers up to numberOfBatches, so
            // the count must also be 1 here, or the loop would read past the end of the list.
            if (CheckIfThereIsMORBatchNumber(Token, MORNumber, ItemCode, revisionCode))
            {
                numberOfBatches = 1;
            }
            // This call runs its own transaction handling and counter updates, so the numbers and
            // counters are already saved before any settings below are read.
            var standardDistributionNumbers = GenerateBatches(Token, ItemCode, Classification, revisionCode, numberOfBatches, out ctrFormula, out ctrSupFormula, MORNumber, PickNumber);

            var globalBatchSettings = SystemQueries.GetGlobalBatchSettings(Token, ItemCode);
            string initialDistributionStatus;
            string initialQCStatus;
            if (SAPDocument)
            {
                initialDistributionStatus = globalBatchSettings.Fields.Item("U_SapDfBS").Value;
                initialQCStatus = globalBatchSettings.Fields.Item("U_SapDfQCS").Value;
            }
            else
            {
                initialDistributionStatus = globalBatchSettings.Fields.Item("U_PFDfBS").Value;
                initialQCStatus = globalBatchSettings.Fields.Item("U_PFDfQCS").Value;
            }

            globalBatchSettings.CleanMemory();

            var batchDaysRs = SystemQueries.GetBatchTemplateDetails(Token, ItemCode);
            // Only the first row of the template details supplies the expiry, consumption and
            // inspection settings.
            batchDaysRs.MoveFirst();

            bool expiryOn = batchDaysRs.Fields.Item("U_Expiry").Value.Trim() == "Y";
            bool consumEnabled = batchDaysRs.Fields.Item("U_Consume").Value.Trim() == "Y";
            string validityOn = batchDaysRs.Fields.Item("U_ShelfTime").Value;
            int consumptionWarningDays = batchDaysRs.Fields.Item("U_ConsWarn").Value;
            int expiryWarningDays = batchDaysRs.Fields.Item("U_ExpWarn").Value;
            int inspectionDays = batchDaysRs.Fields.Item("U_InspDays").Value;

            var inspectionDate = DateTime.MinValue;
            var nextInspectionDate = DateTime.MinValue;
            var warningExpiryDate = DateTime.MinValue;
            var warningConsumeDate = DateTime.MinValue;
            var expiryDate = DateTime.MinValue;
            var consumeDate = DateTime.MinValue;

            var regex = new Regex(RegexPattern);
            var match = regex.Match(validityOn);
            var daysGroup = match.Groups["Days"];
            var timeGroup = match.Groups["Hours"];
            // The day count feeds both the expiry and the consume dates. The hour count affects
            // expiry only.
            var days = Convert.ToInt32(daysGroup.Value);
            var hours = 0;

            if (timeGroup.Success)
            {
                hours = Convert.ToInt32(timeGroup.Value);
            }

            if (inspectionDays > 0)
            {
                inspectionDate = date.Date.AddDays(inspectionDays);
                nextInspectionDate = date.Date.AddDays(2 * inspectionDays);
            }

            if (expiryOn)
            {
                if (hours == 0)
                {
                    expiryDate = date.Date.AddDays(days);
                }
                else
                {
                    expiryDate = date.Date.AddDays(days).AddHours(hours);
                }
                // The warning date keeps the hour of the expiry date. An expiry at 12:00 with a
                // 5-day warning gives a warning 5 days earlier at 12:00.
                warningExpiryDate = expiryDate.AddDays(expiryWarningDays * -1);
            }

            if (consumEnabled)
            {
                consumeDate = date.Date.AddDays(days);
                warningConsumeDate = consumeDate.AddDays(-1 * consumptionWarningDays);
            }
            batchDaysRs.CleanMemory();
            batchDaysRs.CleanMemory();


            // The default origin is read once and shared by all results.
            var defaultOrigin = ItemDetailsQueries.GetDefaultOrigin(Token, ItemCode);

            // numberOfBatches here equals the number of pairs returned, because both places apply
            // the same MOR rule. Each result takes its own pair and the shared dates.
            for (var i = 0; i < numberOfBatches; i++)
            {
                var batchResult = new BatchNumberGeneratedResults();

                batchResult.SetStatus(initialDistributionStatus);
                batchResult.SetQCStatus(initialQCStatus);

                batchResult.DistNumber = standardDistributionNumbers[i].Item1;
                batchResult.SuppNumber = standardDistributionNumbers[i].Item2;
                batchResult.Revision = revisionCode;
                batchResult.RevisionDscription = revisionDscription;
                batchResult.WarningExpiryDate = warningExpiryDate;
                batchResult.ExpiryDate = expiryDate;
                batchResult.WarningConsumeDate = warningConsumeDate;
                batchResult.ConsumeDate = consumeDate;
                batchResult.InspectionDate = inspectionDate;
                batchResult.LastInspectionDate = DateTime.MinValue;
                batchResult.NextInspectionDate = nextInspectionDate;
                batchResult.Origin = defaultOrigin;
                batchResult.BestBeforeDate = DateTime.MinValue;
                // The company date is read on every pass and set as both the admission date and
                // the manufacturing date.
                var companyDateTime = ConnectionHolder.GetCompanyDate(Token);
                batchResult.AdmissionDate = companyDateTime;
                batchResult.ManufacturingDate = companyDateTime;
                returnData.Add(batchResult);
            }
            return returnData;
        }

        /// <summary>
        /// Returns true when the MOR row already has a distribution number that should be reused.
        /// This requires the MOR's item (and, if given, its revision) to match the request, the
        /// item to have batch creation switched on, and the MOR's status to have reached the
        /// generation point set for the item.
        /// </summary>
        public static bool CheckIfThereIsMORBatchNumber(string token, string mORNumber, string itemCode, string revision = "")
        {
            // Without an MOR number or an item code there is nothing to compare, so no lookup is
            // made.
            if (string.IsNullOrEmpty(mORNumber) || string.IsNullOrEmpty(itemCode)) return false;

            // The using block disposes the MOR recordset on every return path inside it.
            using (var moRrs = PickAndPackQueries.CheckIfThereIsDistNumberInMorQuery(token, mORNumber))
            {
                if (moRrs.RecordCount == 0) return false;

                var productionOrderItemCode = moRrs.Fields.Item("U_ItemCode").Value;
                var productionOrderRevision = moRrs.Fields.Item("U_Revision").Value;

                // The item code comparison ignores letter case, so "abc-1" matches "ABC-1".
                if (!string.IsNullOrEmpty(itemCode) && !itemCode.Equals(productionOrderItemCode, StringComparison.InvariantCultureIgnoreCase))
                    return false;

                // The revision is compared only when one is passed. The default "" therefore
                // checks the item code alone, as the callers that pass no revision rely on.
                if (!string.IsNullOrEmpty(revision) && !revision.Equals(productionOrderRevision, StringComparison.InvariantCultureIgnoreCase))
                    return false;

                // Batch generation settings are read for the MOR's own item. When U_BatchCreate is
                // not "Y" (in any case), the MOR number is never reused.
                using (CTRecordset rsBatchGenerationSettings = SystemQueries.GetBatchGenerationSettingsForItem(token, productionOrderItemCode))
                {
                    bool isBatchSet = rsBatchGenerationSettings.Fields.Item("U_BatchCreate").Value.Equals("Y", StringComparison.InvariantCultureIgnoreCase);
                    if (!isBatchSet)
                        return false;
                    // From here on, mORNumber holds the item's U_GenBatchPoint code, not the MOR
                    // number. Both checks below compare that code.
                    mORNumber = rsBatchGenerationSettings.Fields.Item("U_GenBatchPoint").Value;
                }

                // The status is kept as an object, so the switch below matches it against string
                // constants by type pattern. A value that is not one of those strings falls to the
                // default case.
                object distributionStatus = moRrs.Fields.Item("U_Status").Value;

                string distributionNumber = moRrs.Fields.Item("U_DistNumber").Value;

                // With generation point "C", any stored distribution number is reused, whatever
                // the MOR status.
                if (mORNumber.Equals("C", StringComparison.InvariantCultureIgnoreCase) && !string.IsNullOrEmpty(distributionNumber))
                    return true;

                var productionOrderStatusIndex = 0;
                var documentGenerationIndex = 0;

                // Maps the MOR status to an ordinal. Any status not listed gets 7, which meets
                // every generation point below.
                switch (distributionStatus)
                {
                    case "NS":
                        productionOrderStatusIndex = 1;
                        break;
                    case "SC":
                        productionOrderStatusIndex = 2;
                        break;
                    case "RL":
                        productionOrderStatusIndex = 3;
                        break;
                    case "ST":
                        productionOrderStatusIndex = 4;
                        break;

                    default:
                        productionOrderStatusIndex = 7;
                        break;
                }

                // Maps the generation point to the ordinal the status must reach. A code not
                // listed leaves 0, which every status meets.
                switch (mORNumber)
                {
                    case "C":
                        documentGenerationIndex = 0;
                        break;
                    case "S":
                        documentGenerationIndex = 2;
                        break;
                    case "R":
                        documentGenerationIndex = 3;
                        break;
                    case "T":
                        documentGenerationIndex = 4;
                        break;
                }

                // For example, status "RL" (3) with point "S" (2) passes, while status "RL" (3)
                // with point "T" (4) does not. Even when the point is reached, an empty
                // distribution number still gives false.
                return productionOrderStatusIndex >= documentGenerationIndex && !string.IsNullOrEmpty(distributionNumber);
            }
        }

        /// <summary>
        /// Subtracts the given counts from the item template's main counter and supplementary
        /// counter, then saves the template. It opens no transaction of its own, so the change
        /// belongs to whatever transaction the caller holds on the token.
        /// </summary>
        internal static void RollbackBatchCounters(string token, string ItemCode, int ctrFormula, int ctrSupFormula)
        {
            var batchTempalteCode = FindBatchTampate(token, ItemCode);
            IBatchTemplate batchTemplate = UdoFactoryClass.CreateDocument(token, ObjectTypes.BatchTemplate);
            batchTemplate.GetByKey(batchTempalteCode);

            // Zero or negative counts leave a counter unchanged. Passing the ctrFormula value from
            // GenerateBatches, for example 3, returns a counter of 44 to 41.
            if (ctrFormula > 0)
            {
                batchTemplate.U_Counter -= ctrFormula;
            }

            if (ctrSupFormula > 0)
            {
                batchTemplate.U_SuppCounter -= ctrSupFormula;
            }

            ((BatchTemplate)batchTemplate).Generate = true;
            // Saves the reduced counters with the Generate flag set on the concrete template, just
            // as the generators do.
            batchTemplate.Update();
        }
    }
}
