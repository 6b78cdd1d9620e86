/*
 * Checks the manufacturer and lot serial template formulas before a serial template record is
 * added or updated, by running each formula once as a database query. BeforeAdd and BeforeUpdate
 * first replace empty templates with an empty SQL string literal. Unless Generate is set, they
 * then call the distribution, manufacturer, lot and custom procedure validations in that order.
 * Any validation that throws stops the save. Each formula check swaps the placeholder signs for
 * fixed sample literals, runs the resulting query and checks the first value it returns.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Data;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Generators;

namespace CylaLia.ProcessForce.API.Documents.SerialTemplate
{
    internal partial class SerialTemplate : UDOBean, ISerialTemplate
    {
        [Log]
        internal bool ValidateMnfFormula()
        {
            // When CanUseProcedure is true, the formula is not checked and validation passes at
            // once.
            if (CanUseProcedure)
                return true;
            string command = U_MnfTempl;
            string sTodayDate = string.Empty;
            try
            {
                // An invalid date format string makes DateTime.ToString throw a FormatException,
                // which is reported here as a date-format error. The date is quoted so that it
                // becomes an SQL string literal.
                sTodayDate = "'" + DateTime.Now.ToString(U_MnfDtFr) + "'";
            }
            catch
            {
                throw new BatchTemplateIncorrectDateFormatException(Translation.GetTranslatedMessage("CT_PF_SertalTemplateMnfDateFormatIncorrect"));
            }
            // An empty template becomes "''", so the query is "Select ''" and returns an empty
            // string.
            if (string.IsNullOrEmpty(command))
                command = "''";
            // A doubled percent sign is rejected before any placeholder is replaced.
            if (command.Contains("%%"))
                throw new BatchTemplateGenerationFailedException(Translation.GetTranslatedMessage("CT_PF_ValidationFailedDoublePercentSign"));
            // Each placeholder becomes a fixed sample literal, so the length of the result can be
            // checked. For example, the counter becomes a ten-digit literal.
            command = command.Replace(DateSign, sTodayDate);
            command = command.Replace(CounterSign, "'1111111111'");
            command = command.Replace(ClassificationSign, "'1234567890'");
            command = command.Replace(ItemCodeSign, "'12345678900987654321'");
            command = command.Replace(MORDNumSign, "'00000000001'");
            command = command.Replace(PORDNumSign, "'00000000001'");
            // Templates that start with exec, execute or call are run unchanged. Anything else is
            // treated as an expression, so the template "''" becomes "Select ''", or "Select ''
            // FROM DUMMY" on HANA.
            if (!command.StartsWith("exec", StringComparison.InvariantCultureIgnoreCase) && !command.StartsWith("execute", StringComparison.InvariantCultureIgnoreCase) && !command.StartsWith("call", StringComparison.InvariantCultureIgnoreCase))
            {
                command = "Select " + command;
                if (ConnectionHolder.DbType == DatabaseType.Hana)
                    command += " FROM DUMMY";
            }
            try
            {
                // Only the first field of the result is read.
                CTRecordset rs = new QueryManager { CommandText = command }.Execute(Token);
                string sSerialNr = rs.Fields.Item(0).Value.Trim();
                rs.CleanMemory();
                // The limit is 36 characters after trimming, so a 37-character result fails.
                if (sSerialNr.Length > 36)
                {
                    throw new BatchGenaratorExpressionToLongException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateFormulaToLong", sSerialNr));
                }
                // An empty result fails only when ValidateMnfSerial is set.
                if (sSerialNr.Length == 0 && ValidateMnfSerial)
                    throw new Exception(Translation.GetTranslatedMessage("CT_SerialTemplate_PF_SerialUniqueMan"));
            }
            catch (Exception e)
            {
                // Every failure in the try block, including the length and empty-value checks
                // above, is rethrown as BatchTemplateGenerationFailedException. The original
                // exception becomes the inner exception, and its message is passed to the
                // translated text.
                throw new BatchTemplateGenerationFailedException(Translation.GetTranslatedMessage("CT_PF_SerialTemplateMnfGeneratorExceptionFailed", e.Message), e);
            }
            return true;
        }

        [Log]
        internal bool ValidateLotFormula()
        {
            // Works the same way as ValidateMnfFormula but uses the lot template, the lot date
            // format and ValidateLotNumber.
            if (CanUseProcedure)
                return true;
            string command = U_LotTempl;
            string sTodayDate = string.Empty;
            try
            {
                sTodayDate = "'" + DateTime.Now.ToString(U_LotDtFrmt) + "'";
            }
            catch
            {
                throw new BatchTemplateIncorrectDateFormatException(Translation.GetTranslatedMessage("CT_PF_SertalTemplateLotDateFormatIncorrect"));
            }
            if (string.IsNullOrEmpty(command))
                command = "''";
            if (command.Contains("%%"))
                throw new BatchTemplateGenerationFailedException(Translation.GetTranslatedMessage("CT_PF_ValidationFailedDoublePercentSign"));
            command = command.Replace(DateSign, sTodayDate);
            command = command.Replace(CounterSign, "'1111111111'");
            command = command.Replace(ClassificationSign, "'1234567890'");
            command = command.Replace(ItemCodeSign, "'12345678900987654321'");
            command = command.Replace(MORDNumSign, "'00000000001'");
            command = command.Replace(PORDNumSign, "'00000000001'");
            if (!command.StartsWith("exec", StringComparison.InvariantCultureIgnoreCase) && !command.StartsWith("execute", StringComparison.InvariantCultureIgnoreCase) && !command.StartsWith("call", StringComparison.InvariantCultureIgnoreCase))
            {
                command = "Select " + command;
                if (ConnectionHolder.DbType == DatabaseType.Hana)
                    command += " FROM DUMMY";
            }
            try
            {
                CTRecordset rs = new QueryManager { CommandText = command }.Execute(Token);
                string sSerialNr = rs.Fields.Item(0).Value.Trim();
                rs.CleanMemory();
                if (sSerialNr.Length > 36)
                {
                    throw new BatchGenaratorExpressionToLongException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateFormulaToLong", sSerialNr));
                }
                if (sSerialNr.Length == 0 && ValidateLotNumber)
                    throw new Exception(Translation.GetTranslatedMessage("CT_SerialTemplate_PF_SerialUniqueLot"));
            }
            catch (Exception e)
            {
                throw new BatchTemplateGenerationFailedException(Translation.GetTranslatedMessage("CT_PF_SerialTemplateLotGeneratorExceptionFailed", e.Message), e);
            }
            return true;
        }

        [Log]
        protected override bool BeforeUpdate()
        {
            UnifyTemplates();
            // When Generate is set, none of the four validations run.
            if (!Generate)
            {
                ValidateDistFormula();
                ValidateMnfFormula();
                ValidateLotFormula();
                ValidateCustomProcedure();
            }
            // After validation, the result comes from the base class. BeforeAdd instead returns
            // true without calling the base.
            return base.BeforeUpdate();
        }
        [Log]
        protected override bool BeforeAdd()
        {
            UnifyTemplates();
            // A new record must have a Code before its formulas are validated.
            if (string.IsNullOrEmpty(Code))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_SerialCodeNotFilled"), UDOCode);
            }
            if (!Generate)
            {
                ValidateDistFormula();
                ValidateMnfFormula();
                ValidateLotFormula();
                ValidateCustomProcedure();
            }
            return true;
        }

        /// <summary>
        /// Writes "''" back into each empty template field, so the saved record keeps the literal.
        /// It runs before validation, which lets the formula checks work on a non-empty template.
        /// </summary>
        private void UnifyTemplates()
        {
            if (string.IsNullOrEmpty(U_DistTempl))
                U_DistTempl = "''";
            if (string.IsNullOrEmpty(U_LotTempl))
                U_LotTempl = "''";
            if (string.IsNullOrEmpty(U_MnfTempl))
                U_MnfTempl = "''";
        }
    }
}
