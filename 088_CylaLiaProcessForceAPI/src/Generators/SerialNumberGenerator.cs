/*
 * Generates serial, manufacturing-serial and lot numbers for an item from the serial template the
 * item resolves to, and keeps that template's three counters in step. GenerateSerials finds the
 * template, opens a transaction unless the caller already holds one, and loads the template. It
 * then either calls the template's stored procedure or evaluates each of three formula strings as
 * SQL after filling in placeholders. Counter advances are made on the loaded template and saved
 * with Update before the commit, and the out counts let RollbackSerialCounters undo them later.
 * SynchronizeQCTestDataToSAP copies a quality-control test's status and date onto the SAP serial
 * number detail records of the tested serials.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;
using CylaLia.ProcessForce.API.Documents.SerialTemplate;
using CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails;
using CylaLia.ProcessForce.API.Enumerators;
using static CylaLia.ProcessForce.API.Queries.Query;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Generators
{
    /// <summary>
    /// All members are static. State lives in the database and in the per-call template object, and
    /// the nested SerialInformation type carries the results.
    /// </summary>
    public class SerialNumberGenerator
    {
        /// <summary>
        /// Returns the first column of the first row found for the item, which callers use as the
        /// key for GetByKey. When no row exists it throws BatchTemplateNotFoundException, and the
        /// finally releases the recordset on both the return and the throw.
        /// </summary>
        private static string FindSerialTampate(string Token, string ItemCode)
        {
            CTRecordset rs = SystemQueries.FindSerialTemplate(Token, ItemCode);
            try
            {
                if (rs.RecordCount == 0)
                {
                    throw new BatchTemplateNotFoundException(Translation.GetTranslatedMessage("CT_PF_SerialTemplateNotFound", ItemCode));
                }
                return rs.Fields.Item(0).Value;
            }
            finally
            {
                rs.CleanMemory();
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside an N'...' literal in a formula. For
        /// example, O'Neil becomes O''Neil and then N'O''Neil'. Null is passed through as null, and
        /// concatenating null gives N''.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// The three out values report how far each template counter was advanced on the formula
        /// path, so a caller can hand them to RollbackSerialCounters. They stay 0 on the procedure
        /// path and for any formula without %Counter%. MORNumber and PickNumber only matter when a
        /// formula uses %MORDN% or %PORDN%, or on the procedure path.
        /// </summary>
        public static List<SerialInformation> GenerateSerials(string token, string ItemCode, string Classification, int numberOfSerials, out int ctrDistFormula, out int ctrManFormula, out int ctrLotFormula, string MORNumber = "", string PickNumber = "")
        {
            // The out values are set before any branch, so the procedure path, which returns
            // early, reports zero advances.
            ctrDistFormula = 0;
            ctrLotFormula = 0;
            ctrManFormula = 0;
            var Serials = new List<SerialInformation>();
            // An empty item code is rejected before any lookup or transaction takes place.
            if (string.IsNullOrEmpty(ItemCode))
            {
                throw new BatchGeneratorEmptyItemCodeException(Translation.GetTranslatedMessage("CT_PF_SerialGeneratorItemCodeIsEmpty"));
            }

            // Records whether the caller already holds a transaction. Only when it does not does
            // this method start one and later commit it, so a call made inside an outer
            // transaction joins it.
            bool wasintransaction = ConnectionHolder.InTransaction(token);
            // The lookup runs before the try, so a missing-template exception reaches the caller
            // directly; no transaction has been started here at that point.
            var tname = FindSerialTampate(token, ItemCode);
            try
            {
                if (!wasintransaction)
                {
                    ConnectionHolder.StartTransaction(token);
                }
                ISerialTemplate udo = UdoFactoryClass.CreateDocument(token, ObjectTypes.SerialTemplate);
                udo.GetByKey(tname);

                // The procedure path does its own Update and commit, and returns its list straight
                // from here.
                if (udo.CanUseProcedure)
                {
                    return GenerateSerialsByProcedure(token, ItemCode, Classification, numberOfSerials, MORNumber, PickNumber, Serials, wasintransaction, udo);
                }
                else
                {
                    // Captures the counters before the Get* helpers advance them, because these
                    // values are the first counters of this batch. For example, with U_DistCntr
                    // 100 and numberOfSerials 3, the helper leaves 103 on the template and the
                    // serials get 100, 101 and 102.
                    int Dcntr = udo.U_DistCntr;
                    int Mcntr = udo.U_MnfCntr;
                    int Lcntr = udo.U_LotCntr;

                    string manordserial = string.Empty;
                    string serial = string.Empty;
                    string lot = string.Empty;
                    // Each helper evaluates its formula once for the whole batch, and the text it
                    // returns still holds %Counter% for the loop below to fill.
                    serial = GetSerialNumber(token, udo, ItemCode, Classification, numberOfSerials, MORNumber, PickNumber, out ctrDistFormula);
                    manordserial = GetMorSerialNumber(token, udo, ItemCode, Classification, numberOfSerials, MORNumber, PickNumber, out ctrManFormula);
                    lot = GetLotSerialNumber(token, udo, ItemCode, Classification, numberOfSerials, MORNumber, PickNumber, out ctrLotFormula);
                    ((Documents.SerialTemplate.SerialTemplate)udo).Generate = true;
                    // Update saves the advanced counters. It must run before the commit, or the
                    // commit would not include the new counter values.
                    udo.Update();
                    if (!wasintransaction)
                    {
                        ConnectionHolder.EndTransaction(token, BoWfTransOpt.wf_Commit);
                    }
                    // Each serial replaces %Counter% with the batch's starting counter plus i. If
                    // a formula has no %Counter%, every serial gets the same text for that number.
                    for (int i = 0; i < numberOfSerials; i++)
                    {
                        Serials.Add(new SerialInformation()
                        {
                            SerialNumber = serial.Replace("%Counter%", (Dcntr + i).ToString()),
                            ManufacturingSerialNumber = manordserial.Replace("%Counter%", (Mcntr + i).ToString()),
                            LotNumber = lot.Replace("%Counter%", (Lcntr + i).ToString())
                        });
                    }
                    return Serials;
                }
            }
            catch (BatchGeneratorEmptyItemCodeException)
            {
                // Each handler rolls back whatever transaction is open on the token, including one
                // the caller started, because it tests InTransaction rather than wasintransaction.
                // The generator's own exceptions are then rethrown unchanged.
                if (ConnectionHolder.InTransaction(token))
                {
                    ConnectionHolder.EndTransaction(token, BoWfTransOpt.wf_RollBack);
                }
                throw;
            }
            catch (BatchGenaratorClassificationNotFoundException)
            {
                if (ConnectionHolder.InTransaction(token))
                {
                    ConnectionHolder.EndTransaction(token, BoWfTransOpt.wf_RollBack);
                }
                throw;
            }
            catch (BatchGenaratorExpressionToLongException)
            {
                if (ConnectionHolder.InTransaction(token))
                {
                    ConnectionHolder.EndTransaction(token, BoWfTransOpt.wf_RollBack);
                }
                throw;
            }
            catch (SQLQueryException exp)
            {
                if (ConnectionHolder.InTransaction(token))
                {
                    ConnectionHolder.EndTransaction(token, BoWfTransOpt.wf_RollBack);
                }
                // A query failure is registered twice, first with the database message and then
                // with the item-level message, and the original exception is then rethrown.
                ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_QueryError", exp.Message), true, exp);
                ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_BatchSerialGeneratedError", ItemCode), true, null);
                throw;
            }
            catch (System.Exception exp)
            {
                if (ConnectionHolder.InTransaction(token))
                {
                    ConnectionHolder.EndTransaction(token, BoWfTransOpt.wf_RollBack);
                }
                // Any other failure, including the wrong-row-count exception from the procedure
                // path, is wrapped with the item code and classification after the rollback.
                throw new BatchTemplateGenerationFailedException(Translation.GetTranslatedMessage("CT_PF_SerialTemplateGeneratorExceptionFailed", ItemCode, Classification), exp);
            }
        }

        /// <summary>
        /// Turns U_DistTempl into a SQL query, runs it, and returns the trimmed first column. The
        /// placeholders are filled in a fixed order: %Date%, %Classification%, %ItemCode%,
        /// %Counter%, %MORDN%, %PORDN%. Each value except the date goes through EscapeSqlText.
        /// </summary>
        private static string GetSerialNumber(string token, ISerialTemplate udo, string ItemCode, string Classification, int numberOfSerials, string MORNumber, string PickNumber, out int ctrDistFormula)
        {
            ctrDistFormula = 0;
            string distFormula = udo.U_DistTempl;
            // This check comes before any substitution, so a template that needs a classification
            // fails before the counter is touched.
            if (distFormula.Contains("%Classification%") && string.IsNullOrEmpty(Classification))
            {
                throw new BatchGenaratorClassificationNotFoundException(Translation.GetTranslatedMessage("CT_PF_SerialTemplateClassificationNotFound"));
            }
            if (distFormula.Contains("%Date%"))
            {
                // The company date, not the machine date, is formatted with the template's own
                // date format and inserted as an N'...' literal.
                string date = ConnectionHolder.GetCompanyDateTime(token).ToString(udo.U_DistDtFr);
                distFormula = distFormula.Replace("%Date%", "N'" + date + "'");
            }
            if (distFormula.Contains("%Classification%"))
            {
                distFormula = distFormula.Replace("%Classification%", "N'" + EscapeSqlText(Classification) + "'");
            }
            if (distFormula.Contains("%ItemCode%"))
            {
                distFormula = distFormula.Replace("%ItemCode%", "N'" + EscapeSqlText(ItemCode) + "'");
            }
            if (distFormula.Contains("%Counter%"))
            {
                // %Counter% stays in the result as literal text, so the query returns it unchanged
                // and GenerateSerials fills it per serial. For example, on SQL Server the formula
                // %ItemCode% + '-' + %Counter% becomes Select N'A1' + '-' + '%Counter%', which
                // returns A1-%Counter%. The counter is advanced by the whole batch on the
                // in-memory template, and the caller's Update saves it.
                distFormula = distFormula.Replace("%Counter%", "'%Counter%'");
                udo.U_DistCntr += numberOfSerials;
                ctrDistFormula = numberOfSerials;
            }
            if (distFormula.Contains("%MORDN%"))
            {
                distFormula = distFormula.Replace("%MORDN%", "N'" + EscapeSqlText(MORNumber) + "'");
            }
            if (distFormula.Contains("%PORDN%"))
            {
                distFormula = distFormula.Replace("%PORDN%", "N'" + EscapeSqlText(PickNumber) + "'");
            }
            var manager = new QueryManager();
            // A formula that starts with exec, execute or call, in any case, is run as a command
            // exactly as written. Anything else is wrapped as a SELECT expression. Here only HANA
            // gets FROM DUMMY, which HANA needs to select a bare expression; every other database
            // type gets a plain SELECT.
            if (!distFormula.StartsWith("exec", System.StringComparison.InvariantCultureIgnoreCase) && !distFormula.StartsWith("execute", System.StringComparison.InvariantCultureIgnoreCase) && !distFormula.StartsWith("call", System.StringComparison.InvariantCultureIgnoreCase))
            {
                distFormula = "Select " + distFormula;
                if (ConnectionHolder.DbType == DatabaseType.Hana)
                {
                    distFormula += " FROM DUMMY";
                }
            }
            manager.CommandText = distFormula;
            CTRecordset rs = manager.Execute(token);
            // Only the first column of the first row is read, and it is trimmed.
            string distNumber = rs.Fields.Item(0).Value.Trim();
            rs.CleanMemory();
            // The 36-character limit is measured on the text that still holds %Counter%, which is
            // nine characters, not on the final number with the counter filled in.
            if (distNumber.Length > 36)
            {
                throw new BatchGenaratorExpressionToLongException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateFormulaToLong", distNumber));
            }
            return distNumber;
        }

        /// <summary>
        /// Works like GetSerialNumber but for the manufacturing number, using U_MnfTempl, U_MnfDtFr
        /// and U_MnfCntr. Its count of counter advances goes to ctrManFormula.
        /// </summary>
        private static string GetMorSerialNumber(string token, ISerialTemplate udo, string ItemCode, string Classification, int numberOfSerials, string MORNumber, string PickNumber, out int ctrManFormula)
        {
            ctrManFormula = 0;

            string manufFormula = udo.U_MnfTempl;
            if (manufFormula.Contains("%Classification%") && string.IsNullOrEmpty(Classification))
            {
                throw new BatchGenaratorClassificationNotFoundException(Translation.GetTranslatedMessage("CT_PF_SerialTemplateClassificationNotFound"));
            }
            if (manufFormula.Contains("%Date%"))
            {
                string date = ConnectionHolder.GetCompanyDateTime(token).ToString(udo.U_MnfDtFr);
                manufFormula = manufFormula.Replace("%Date%", "N'" + date + "'");
            }
            if (manufFormula.Contains("%Classification%"))
            {
                manufFormula = manufFormula.Replace("%Classification%", "N'" + EscapeSqlText(Classification) + "'");
            }
            if (manufFormula.Contains("%ItemCode%"))
            {
                manufFormula = manufFormula.Replace("%ItemCode%", "N'" + EscapeSqlText(ItemCode) + "'");
            }
            if (manufFormula.Contains("%Counter%"))
            {
                manufFormula = manufFormula.Replace("%Counter%", "'%Counter%'");
                udo.U_MnfCntr += numberOfSerials;
                ctrManFormula = numberOfSerials;
            }
            if (manufFormula.Contains("%MORDN%"))
            {
                manufFormula = manufFormula.Replace("%MORDN%", "N'" + EscapeSqlText(MORNumber) + "'");
            }
            if (manufFormula.Contains("%PORDN%"))
            {
                manufFormula = manufFormula.Replace("%PORDN%", "N'" + EscapeSqlText(PickNumber) + "'");
            }
            var manager = new QueryManager();
            // Unlike GetSerialNumber, only SQL gets the bare SELECT here, and every other database
            // type gets From DUMMY.
            if (manufFormula.StartsWith("exec", System.StringComparison.InvariantCultureIgnoreCase) || manufFormula.StartsWith("execute", System.StringComparison.InvariantCultureIgnoreCase) || manufFormula.StartsWith("call", System.StringComparison.InvariantCultureIgnoreCase))
            {
                manager.CommandText = manufFormula;
            }
            else if (ConnectionHolder.DbType == DatabaseType.SQL)
            {
                manager.CommandText = "Select " + manufFormula;
            }
            else
            {
                manager.CommandText = "Select " + manufFormula + " From DUMMY";
            }
            var rs = manager.Execute(token);

            string morSerial = rs.Fields.Item(0).Value.Trim();
            rs.CleanMemory();
            // As for the serial number, the 36-character limit counts any %Counter% text still in
            // the result.
            if (morSerial.Length > 36)
            {
                throw new BatchGenaratorExpressionToLongException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateFormulaToLong", morSerial));
            }
            return morSerial;
        }

        /// <summary>
        /// Works like GetSerialNumber but for the lot number, using U_LotTempl, U_LotDtFrmt and
        /// U_LotCntr. Its count of counter advances goes to ctrLotFormula.
        /// </summary>
        private static string GetLotSerialNumber(string token, ISerialTemplate udo, string ItemCode, string Classification, int numberOfSerials, string MORNumber, string PickNumber, out int ctrLotFormula)
        {
            ctrLotFormula = 0;
            string lotFormula = udo.U_LotTempl;
            if (lotFormula.Contains("%Classification%") && string.IsNullOrEmpty(Classification))
            {
                throw new BatchGenaratorClassificationNotFoundException(Translation.GetTranslatedMessage("CT_PF_SerialTemplateClassificationNotFound"));
            }
            if (lotFormula.Contains("%Date%"))
            {
                string date = ConnectionHolder.GetCompanyDateTime(token).ToString(udo.U_LotDtFrmt);
                lotFormula = lotFormula.Replace("%Date%", "N'" + date + "'");
            }
            if (lotFormula.Contains("%Classification%"))
            {
                lotFormula = lotFormula.Replace("%Classification%", "N'" + EscapeSqlText(Classification) + "'");
            }
            if (lotFormula.Contains("%ItemCode%"))
            {
                lotFormula = lotFormula.Replace("%ItemCode%", "N'" + EscapeSqlText(ItemCode) + "'");
            }
            if (lotFormula.Contains("%Counter%"))
            {
                lotFormula = lotFormula.Replace("%Counter%", "'%Counter%'");
                udo.U_LotCntr += numberOfSerials;
                ctrLotFormula = numberOfSerials;
            }
            if (lotFormula.Contains("%MORDN%"))
            {
                lotFormula = lotFormula.Replace("%MORDN%", "N'" + EscapeSqlText(MORNumber) + "'");
            }
            if (lotFormula.Contains("%PORDN%"))
            {
                lotFormula = lotFormula.Replace("%PORDN%", "N'" + EscapeSqlText(PickNumber) + "'");
            }
            var manager = new QueryManager();
            // The database choice works as in GetMorSerialNumber: exec, execute or call formulas
            // run as written, SQL gets a plain SELECT, and any other type gets From DUMMY.
            if (lotFormula.StartsWith("exec", System.StringComparison.InvariantCultureIgnoreCase) || lotFormula.StartsWith("execute", System.StringComparison.InvariantCultureIgnoreCase) || lotFormula.StartsWith("call", System.StringComparison.InvariantCultureIgnoreCase))
            {
                manager.CommandText = lotFormula;
            }
            else if (ConnectionHolder.DbType == DatabaseType.SQL)
            {
                manager.CommandText = "Select " + lotFormula;
            }
            else
            {
                manager.CommandText = "Select " + lotFormula + " From DUMMY";
            }
            var rs = manager.Execute(token);

            string lotnumber = rs.Fields.Item(0).Value.Trim();
            rs.CleanMemory();
            if (lotnumber.Length > 36)
            {
                throw new BatchGenaratorExpressionToLongException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateFormulaToLong", lotnumber));
            }
            return lotnumber;
        }

        /// <summary>
        /// Runs inside the transaction GenerateSerials may have opened, and commits it only if
        /// GenerateSerials started it. The distribution counter is advanced first, and the advanced
        /// value is passed to the procedure. For example, with U_DistCntr 100 and 3 serials, the
        /// procedure receives 103.
        /// </summary>
        private static List<SerialInformation> GenerateSerialsByProcedure(string token, string ItemCode, string Classification, int numberOfSerials, string MORNumber, string PickNumber, List<SerialInformation> Serials, bool wasintransaction, ISerialTemplate udo)
        {
            udo.U_DistCntr += numberOfSerials;
            int morNumber = 0;
            int poNumber = 0;
            // A MOR or pick number that is empty or not an integer is passed to the procedure as
            // 0.
            int.TryParse(MORNumber, out morNumber);
            int.TryParse(PickNumber, out poNumber);
            string erroInfo = string.Empty;
            // The procedure name is upper-cased. The date is the company date in the distribution
            // date format, and erroInfo receives whatever message the procedure reports.
            using (var rs = PickAndPackQueries.GenerateSerials(token, udo.U_ProcedureName.ToUpper(), numberOfSerials, udo.U_DistCntr, ConnectionHolder.GetCompanyDateTime(token).ToString(udo.U_DistDtFr), Classification, ItemCode, morNumber, poNumber, out erroInfo))
            {
                // The procedure must return exactly one row per requested serial. Any other count
                // throws, and GenerateSerials' general handler then rolls back and wraps the
                // exception.
                if (rs.RecordCount != numberOfSerials)
                    throw new System.Exception(Translation.GetTranslatedMessage("CT_PF_GenerateSerialsWrongNumberOfSerials", udo.U_ProcedureName, erroInfo));
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    // Columns are read by name. The constructor takes them in the order serial,
                    // lot, manufacturing.
                    Serials.Add(new SerialInformation(rs.Fields.Item("SerialNumber").Value.ToString(), rs.Fields.Item("LotNumber").Value.ToString(), rs.Fields.Item("ManufacturingSerialNumber").Value.ToString()));
                    rs.MoveNext();
                }
            }
            ((Documents.SerialTemplate.SerialTemplate)udo).Generate = true;
            // Update saves the advanced distribution counter. No counts are reported back on this
            // path, so RollbackSerialCounters receives zeros for it.
            udo.Update();
            if (!wasintransaction)
            {
                ConnectionHolder.EndTransaction(token, BoWfTransOpt.wf_Commit);
            }
            return Serials;
        }

        /// <summary>
        /// Generates Serial
        /// </summary>
        [System.Obsolete("Implementation new mechanism")]
        public static string GenerateSerial(string token, string ItemCode, string Classification, out string lotnumber, out string manNumber)
        {
            // Builds a single set of numbers. The current counter value is put straight into each
            // formula, and each used counter is advanced by one. The distribution number is
            // returned, and the lot and manufacturing numbers come back through the out values.
            if (string.IsNullOrEmpty(ItemCode))
            {
                throw new BatchGeneratorEmptyItemCodeException(Translation.GetTranslatedMessage("CT_PF_SerialGeneratorItemCodeIsEmpty"));
            }

            bool wasintransaction = ConnectionHolder.InTransaction(token);
            var tname = FindSerialTampate(token, ItemCode);
            try
            {
                if (!wasintransaction)
                {
                    ConnectionHolder.StartTransaction(token);
                }
                ISerialTemplate udo = UdoFactoryClass.CreateDocument(token, ObjectTypes.SerialTemplate);
                udo.GetByKey(tname);

                // The helper returns true when the template lacks the formula that the company
                // setting requires. The exception thrown here is not among the types caught by
                // name, so it lands in the general handler and is wrapped.
                if (ValidateIfUniqueSerialByOptionIsFilledInSettings(udo, token)) throw new SerialGeneratorTemplateDoesntFillSettingsOptionException(Translation.GetTranslatedMessage("CT_PF_SerialGeneratorTemplateDoesntFillSettingsOption"));

                string distFormula = udo.U_DistTempl;
                if (distFormula.Contains("%Classification%") && string.IsNullOrEmpty(Classification))
                {
                    throw new BatchGenaratorClassificationNotFoundException(Translation.GetTranslatedMessage("CT_PF_SerialTemplateClassificationNotFound"));
                }
                if (distFormula.Contains("%Date%"))
                {
                    var date = ConnectionHolder.GetCompanyDateTime(token).ToString(udo.U_DistDtFr);
                    distFormula = distFormula.Replace("%Date%", "N'" + date + "'");
                }
                if (distFormula.Contains("%Classification%"))
                {
                    distFormula = distFormula.Replace("%Classification%", "N'" + EscapeSqlText(Classification) + "'");
                }
                if (distFormula.Contains("%ItemCode%"))
                {
                    distFormula = distFormula.Replace("%ItemCode%", "N'" + EscapeSqlText(ItemCode) + "'");
                }
                if (distFormula.Contains("%Counter%"))
                {
                    // The counter's current value is used as a quoted literal before the
                    // increment. For example, with U_DistCntr 100 the formula gets '100' and the
                    // template is saved with 101.
                    distFormula = distFormula.Replace("%Counter%", "'" + udo.U_DistCntr + "'");
                    udo.U_DistCntr++;
                }
                var manager = new QueryManager();
                if (!distFormula.StartsWith("exec", System.StringComparison.InvariantCultureIgnoreCase) && !distFormula.StartsWith("execute", System.StringComparison.InvariantCultureIgnoreCase) && !distFormula.StartsWith("call", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    distFormula = "Select " + distFormula;
                    if (ConnectionHolder.DbType == DatabaseType.Hana)
                    {
                        distFormula += " FROM DUMMY";
                    }
                }
                manager.CommandText = distFormula;
                CTRecordset rs = manager.Execute(token);
                // distFormula is reused to hold the evaluated distribution number, which is what
                // the method returns.
                distFormula = rs.Fields.Item(0).Value.Trim();
                rs.CleanMemory();
                if (distFormula.Length > 36)
                {
                    throw new BatchGenaratorExpressionToLongException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateFormulaToLong", distFormula));
                }
                string manufFormula = udo.U_MnfTempl;
                if (manufFormula.Contains("%Classification%") && string.IsNullOrEmpty(Classification))
                {
                    throw new BatchGenaratorClassificationNotFoundException(Translation.GetTranslatedMessage("CT_PF_SerialTemplateClassificationNotFound"));
                }
                if (manufFormula.Contains("%Date%"))
                {
                    var date = ConnectionHolder.GetCompanyDateTime(token).ToString(udo.U_MnfDtFr);
                    manufFormula = manufFormula.Replace("%Date%", "N'" + date + "'");
                }
                if (manufFormula.Contains("%Classification%"))
                {
                    manufFormula = manufFormula.Replace("%Classification%", "N'" + EscapeSqlText(Classification) + "'");
                }
                if (manufFormula.Contains("%ItemCode%"))
                {
                    manufFormula = manufFormula.Replace("%ItemCode%", "N'" + EscapeSqlText(ItemCode) + "'");
                }
                if (manufFormula.Contains("%Counter%"))
                {
                    // The manufacturing counter is handled the same way: its current value goes in
                    // and the template keeps value plus one.
                    manufFormula = manufFormula.Replace("%Counter%", "'" + udo.U_MnfCntr + "'");
                    udo.U_MnfCntr++;
                }
                manager = new QueryManager();
                // Only SQL gets the bare SELECT here; any other database type gets From DUMMY.
                if (manufFormula.StartsWith("exec", System.StringComparison.InvariantCultureIgnoreCase) || manufFormula.StartsWith("execute", System.StringComparison.InvariantCultureIgnoreCase) || manufFormula.StartsWith("call", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    manager.CommandText = manufFormula;
                }
                else if (ConnectionHolder.DbType == DatabaseType.SQL)
                {
                    manager.CommandText = "Select " + manufFormula;
                }
                else
                {
                    manager.CommandText = "Select " + manufFormula + " From DUMMY";
                }
                rs = manager.Execute(token);

                manNumber = rs.Fields.Item(0).Value.Trim();
                rs.CleanMemory();
                // The out value manNumber is assigned before this length check, but on a throw the
                // caller never sees it.
                if (manNumber.Length > 36)
                {
                    throw new BatchGenaratorExpressionToLongException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateFormulaToLong", manNumber));
                }
                string lotFormula = udo.U_LotTempl;
                if (lotFormula.Contains("%Classification%") && string.IsNullOrEmpty(Classification))
                {
                    throw new BatchGenaratorClassificationNotFoundException(Translation.GetTranslatedMessage("CT_PF_SerialTemplateClassificationNotFound"));
                }
                if (lotFormula.Contains("%Date%"))
                {
                    var date = ConnectionHolder.GetCompanyDateTime(token).ToString(udo.U_LotDtFrmt);
                    lotFormula = lotFormula.Replace("%Date%", "N'" + date + "'");
                }
                if (lotFormula.Contains("%Classification%"))
                {
                    lotFormula = lotFormula.Replace("%Classification%", "N'" + EscapeSqlText(Classification) + "'");
                }
                if (lotFormula.Contains("%ItemCode%"))
                {
                    lotFormula = lotFormula.Replace("%ItemCode%", "N'" + EscapeSqlText(ItemCode) + "'");
                }
                if (lotFormula.Contains("%Counter%"))
                {
                    // The lot counter follows the same pattern of using the value, then
                    // incrementing it.
                    lotFormula = lotFormula.Replace("%Counter%", "'" + udo.U_LotCntr + "'");
                    udo.U_LotCntr++;
                }
                manager = new QueryManager();
                if (lotFormula.StartsWith("exec", System.StringComparison.InvariantCultureIgnoreCase) || lotFormula.StartsWith("execute", System.StringComparison.InvariantCultureIgnoreCase) || lotFormula.StartsWith("call", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    manager.CommandText = lotFormula;
                }
                else if (ConnectionHolder.DbType == DatabaseType.SQL)
                {
                    manager.CommandText = "Select " + lotFormula;
                }
                else
                {
                    manager.CommandText = "Select " + lotFormula + " From DUMMY";
                }
                rs = manager.Execute(token);

                lotnumber = rs.Fields.Item(0).Value.Trim();
                rs.CleanMemory();
                if (lotnumber.Length > 36)
                {
                    throw new BatchGenaratorExpressionToLongException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateFormulaToLong", lotnumber));
                }
                ((Documents.SerialTemplate.SerialTemplate)udo).Generate = true;
                // One Update saves whichever of the three counters were incremented, and the
                // commit below runs only if this method started the transaction.
                udo.Update();
                if (!wasintransaction)
                {
                    ConnectionHolder.EndTransaction(token, BoWfTransOpt.wf_Commit);
                }
                return distFormula;
            }
            catch (BatchGeneratorEmptyItemCodeException)
            {
                if (ConnectionHolder.InTransaction(token))
                {
                    ConnectionHolder.EndTransaction(token, BoWfTransOpt.wf_RollBack);
                }
                throw;
            }
            catch (BatchGenaratorClassificationNotFoundException)
            {
                if (ConnectionHolder.InTransaction(token))
                {
                    ConnectionHolder.EndTransaction(token, BoWfTransOpt.wf_RollBack);
                }
                throw;
            }
            catch (BatchGenaratorExpressionToLongException)
            {
                if (ConnectionHolder.InTransaction(token))
                {
                    ConnectionHolder.EndTransaction(token, BoWfTransOpt.wf_RollBack);
                }
                throw;
            }
            catch (SQLQueryException exp)
            {
                if (ConnectionHolder.InTransaction(token))
                {
                    ConnectionHolder.EndTransaction(token, BoWfTransOpt.wf_RollBack);
                }
                ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_QueryError", exp.Message), true, exp);
                ExceptionHandler.RegisterError(Translation.GetTranslatedMessage("CT_PF_BatchSerialGeneratedError", ItemCode), true, null);
                throw;
            }
            catch (System.Exception exp)
            {
                if (ConnectionHolder.InTransaction(token))
                {
                    ConnectionHolder.EndTransaction(token, BoWfTransOpt.wf_RollBack);
                }
                throw new BatchTemplateGenerationFailedException(Translation.GetTranslatedMessage("CT_PF_SerialTemplateGeneratorExceptionFailed", ItemCode, Classification), exp);
            }
        }
        /// <summary>
        /// Reads SriUniqFld from OADM, and a value that cannot be parsed counts as 0. Options 2, 3
        /// and 4 each require one template, in order manufacturing, distribution and lot, to be
        /// non-empty and not just ''. The method returns true when that template is missing.
        /// Options 0, 1 and any other value fall through to the final check. For example, option 3
        /// with U_DistTempl set to '' returns true.
        /// </summary>
        private static bool ValidateIfUniqueSerialByOptionIsFilledInSettings(ISerialTemplate serialTemplate, string token)
        {
            var value = QueryManager.ExecuteSimpleQuery<string>(token, "OADM", "SriUniqFld");
            int option = 0;
            int.TryParse(value, out option);
            switch (option)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    if (!string.IsNullOrEmpty(serialTemplate.U_MnfTempl) && serialTemplate.U_MnfTempl != "''")
                        return false;
                    return true;
                case 3:
                    if (!string.IsNullOrEmpty(serialTemplate.U_DistTempl) && serialTemplate.U_DistTempl != "''")
                        return false;
                    return true;
                case 4:
                    if (!string.IsNullOrEmpty(serialTemplate.U_LotTempl) && serialTemplate.U_LotTempl != "''")
                        return false;
                    return true;
                default:
                    break;
            }

            // For the fall-through options, true comes back only when all three templates are
            // empty or ''.
            if ((string.IsNullOrEmpty(serialTemplate.U_MnfTempl) || serialTemplate.U_MnfTempl == "''") && (string.IsNullOrEmpty(serialTemplate.U_DistTempl) || serialTemplate.U_DistTempl == "''") && (string.IsNullOrEmpty(serialTemplate.U_LotTempl) || serialTemplate.U_LotTempl == "''"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reloads the template and subtracts the reported advances, ignoring zero or negative
        /// counts, then saves. For example, a distribution counter left at 103 after a batch of 3
        /// goes back to 100. There is no transaction handling here, so the work runs in whatever
        /// transaction the token holds.
        /// </summary>
        internal static void RollbackSerialCounters(string token, string ItemCode, int ctrDistFormula, int ctrManFormula, int ctrLotFormula)
        {
            string tname = FindSerialTampate(token, ItemCode);
            ISerialTemplate udo = UdoFactoryClass.CreateDocument(token, ObjectTypes.SerialTemplate);
            udo.GetByKey(tname);

            if (ctrDistFormula > 0)
            {
                udo.U_DistCntr -= ctrDistFormula;
            }
            if (ctrManFormula > 0)
            {
                udo.U_MnfCntr -= ctrManFormula;
            }
            if (ctrLotFormula > 0)
            {
                udo.U_LotCntr -= ctrLotFormula;
            }
            ((Documents.SerialTemplate.SerialTemplate)udo).Generate = true;
            udo.Update();
        }

        internal static void SynchronizeQCTestDataToSAP(IQualityControlTest2 udo)
        {
            // A test with a positive U_QcPoolNo is not synchronized.
            if (udo.U_QcPoolNo > 0) return;
            try
            {
                // Only serial lines with a SysNumber above zero are looked up. If none of them map
                // to an AbsEntry, the method returns without touching SAP.
                List<int> abssEntryForSerials = GetAbsEntryForSerials(udo.Token, udo.U_ItemCode, udo.SerialNumbers.Where(p => p.U_SysNumber > 0).Select(p => p.U_SysNumber).ToList());
                if (abssEntryForSerials.Count == 0) return;
                var qcstatus = QCStatus.ToBeDetermined;
                // Passed and Failed map directly. Any other test status leaves ToBeDetermined.
                switch (udo.U_TestStatus)
                {
                    case QCTestStatus.Passed:
                        qcstatus = QCStatus.Passed;
                        break;
                    case QCTestStatus.Failed:
                        qcstatus = QCStatus.Failed;
                        break;
                }
                // One params object is reused for every record by resetting its DocEntry each
                // time. The COM objects are released in finally blocks whether the updates succeed
                // or not.
                var company = ConnectionHolder.GetCompany(udo.Token).GetCompanyService();
                SerialNumberDetailsService businessService = company.GetBusinessService(ServiceTypes.SerialNumberDetailsService);
                SerialNumberDetailParams dataInterface = businessService.GetDataInterface(SerialNumberDetailsServiceDataInterfaces.sndsSerialNumberDetailParams);
                string QCStatusConverter = CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.QCStatusConverter.Convert(qcstatus);
                var qcdate = udo.U_PassFailDate;
                try
                {
                    foreach (int num in abssEntryForSerials)
                    {
                        dataInterface.DocEntry = num;
                        SerialNumberDetail serialNumberDetail = businessService.Get(dataInterface);
                        try
                        {
                            // The converted status and the pass/fail date are written to the user
                            // fields, and each record is saved on its own with Update.
                            serialNumberDetail.UserFields.Item("U_QCStatus").Value = QCStatusConverter;
                            serialNumberDetail.UserFields.Item("U_QCSDate").Value = (object)qcdate;
                            businessService.Update(serialNumberDetail);
                        }
                        finally
                        {
                            Memory.ReleaseComObject(serialNumberDetail);
                        }
                    }
                }
                finally
                {
                    Memory.ReleaseComObject(dataInterface, businessService, company);
                }
            }
            catch (System.Exception ex)
            {
                // Errors are registered and not rethrown, so the caller carries on. Records
                // updated before a failure keep their new values.
                ExceptionHandler.RegisterError("QCTest Data Serial Number Synchronization Exception", true, ex);
            }
        }
        /// <summary>
        /// An empty input returns an empty list without running a query. Otherwise OSRN is queried
        /// for AbsEntry where ItemCode matches and SysNumber is in the IN-list built by
        /// GenerateSqlInStatment. The values are returned in the order the database gives them.
        /// </summary>
        private static List<int> GetAbsEntryForSerials(string Token, string itemCode, List<int> sysNumbers)
        {
            List<int> numList = new List<int>();
            if (sysNumbers.Count == 0)
                return numList;
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "OSRN";
            queryManager.SetSimpleResultFields(new string[1]
            {
        "AbsEntry"
            });
            queryManager.SetSimpleWhereFields(new string[2]
            {
        "ItemCode",
        "SysNumber"
            });
            using (CTRecordset ctRecordset = queryManager.ExecuteSimpleParameters(Token, (object[])new object[2]
            {
        (object) itemCode,
        (object) QueryManager.GenerateSqlInStatment<int>((IEnumerable<int>) sysNumbers)
            }))
            {
                int recordCount = ctRecordset.RecordCount;
                if (recordCount == 0)
                    return numList;
                for (int index = 0; index < recordCount; ++index)
                {
                    numList.Add(ctRecordset.Fields.Item("AbsEntry").Value);
                    ctRecordset.MoveNext();
                }
            }
            return numList;
        }
        /// <summary>
        /// Carries the three numbers for one serial. The formula path fills it with object
        /// initializers, and the procedure path uses the constructor, whose order is serial, lot,
        /// manufacturing and differs from the order the properties are declared in.
        /// </summary>
        public class SerialInformation
        {
            public string ManufacturingSerialNumber { get; set; }
            public string SerialNumber { get; set; }
            public string LotNumber { get; set; }
            public SerialInformation() { }
            public SerialInformation(string serial, string lot, string manOrdSerial)
            {
                SerialNumber = serial;
                LotNumber = lot;
                ManufacturingSerialNumber = manOrdSerial;
            }
        }
    }
}
