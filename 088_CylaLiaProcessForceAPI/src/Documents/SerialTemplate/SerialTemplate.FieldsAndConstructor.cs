/*
 * Holds the default state of a serial-number template and checks against the live database that
 * its distribution-number formula or its custom stored procedure produces usable serials.
 * ValidateDistFormula replaces the placeholder tokens with fixed sample literals, wraps the text
 * in a SELECT unless it is already a procedure call, runs it and checks the first value it
 * returns. ValidateCustomProcedure instead builds an exec or call statement for the configured
 * procedure, binds sample parameters and expects exactly ten rows back. CanUseProcedure decides
 * which of the two does real work. The uniqueness mode is fetched lazily and kept once a value is
 * obtained.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Generators;
using CylaLia.Core.Translations;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Tools;

namespace CylaLia.ProcessForce.API.Documents.SerialTemplate
{
    internal partial class SerialTemplate : UDOBean, ISerialTemplate
    {
        #region UseProcedure
        public bool CanUseProcedure
        {
            get
            {
                // Both the flag and a non-empty procedure name are needed, so a Yes flag with a
                // blank name still falls back to the formula path.
                return U_UseProcedure == YesNoType.Yes && !string.IsNullOrEmpty(U_ProcedureName);
            }
        }

        #endregion

        [Obsolete]
        protected SAPbobsCOM.BoUniqueSerialNumber? SnManType
        {
            get
            {
                // Fetched on first read and stored; a null result leaves the field empty, so the
                // next read asks again.
                if (!_SnManType.HasValue)
                    _SnManType = SerialNumberValidator.GetUniqueSerialNumberType();
                return _SnManType;
            }
        }

        protected SerialUniqueBy? SerialUniqueBy
        {
            get
            {
                // Same lazy pattern as above, resolved with this template's Token.
                if (!_SerialUniqueBy.HasValue)
                    _SerialUniqueBy = ItemUtils.GetSerialUniqueBy(this.Token);
                return _SerialUniqueBy;
            }
        }

        /// <summary>
        /// At most one of these three is true, matching the cached uniqueness mode; if that mode is
        /// null, all three are false.
        /// </summary>
        protected bool ValidateSerialNumber => SerialUniqueBy == CylaLia.Core.DI.Tools.SerialUniqueBy.SerialNumber;
        protected bool ValidateMnfSerial => SerialUniqueBy == CylaLia.Core.DI.Tools.SerialUniqueBy.MnfSerial;
        protected bool ValidateLotNumber => SerialUniqueBy == CylaLia.Core.DI.Tools.SerialUniqueBy.LotNumber;

        #region private fields
        private string _code = string.Empty;
        private string _name = string.Empty;
        private string _canceled = string.Empty;
        private string _object = string.Empty;
        private string _transfered = string.Empty;
        private DateTime _createDate = DateTime.Today;
        private DateTime _createTime = DateTime.Now;
        private DateTime _updateDate = DateTime.Today;
        private DateTime _updateTime = DateTime.Now;
        private string _dataSource = string.Empty;
        private string _u_TemplateName = string.Empty;
        /// <summary>
        /// Default .NET custom date format, passed to DateTime.ToString, giving a four-digit year,
        /// month and day joined by hyphens.
        /// </summary>
        private string _u_DistDtFr = "yyyy-MM-dd";
        private string _u_DistTempl = string.Empty;
        /// <summary>
        /// Counters start at 1 for a new template.
        /// </summary>
        private Int32 _u_DistCntr = 1;
        private Int32 _u_MnfCntr = 1;
        private string _u_MnfTempl = string.Empty;
        private string _u_MnfDtFr = "yyyy-MM-dd";
        private Int32 lotCntr = 1;
        private string _u_LotTempl = string.Empty;
        private string lotDtFrmt = "yyyy-MM-dd";
        private YesNoType _U_UseProcedure = YesNoType.No;
        private string _U_ProcedureName = string.Empty;

        #endregion

        public SerialTemplate()
            : base()
        {
            // These names bind the bean to its user-defined object and table; the empty
            // dictionaries register no dynamic fields or child tables at construction.
            this.UDOCode = "CT_PF_SerialTemplate";
            this.TableName = "CT_PF_OSTM";
            this.List_DynamicFields = new Dictionary<string, string>();
            this.ChildDictionary = new Dictionary<string, string>();
            this.Childs = new Dictionary<string, ChildBeans>();
        }

        #region Methods

        internal bool ValidateDistFormula()
        {
            // A template that generates through a procedure never evaluates the formula, so there
            // is nothing to check here.
            if (CanUseProcedure)
                return true;

            var value = this.U_DistTempl;
            var dt = string.Empty;
            try
            {
                // Formatting the current time with the stored pattern also tests the pattern; a
                // pattern DateTime.ToString rejects is reported as a date-format error.
                dt = "'" + DateTime.Now.ToString(U_DistDtFr) + "'";

            }
            catch
            {
                throw new BatchTemplateIncorrectDateFormatException(Translation.GetTranslatedMessage("CT_PF_SertalTemplateDistDateFormatIncorrect"));
            }

            // An empty template becomes an empty string literal, so the query below is still valid
            // SQL.
            if (string.IsNullOrEmpty(value))
                value = "''";

            // A doubled percent sign is rejected before any placeholder is replaced.
            if (value.Contains("%%"))
                throw new BatchTemplateGenerationFailedException(Translation.GetTranslatedMessage("CT_PF_ValidationFailedDoublePercentSign"));
            //WHERE: %Date% zastap stala data 
            value = value.Replace(SerialTemplate.DateSign, dt);
            // Each placeholder becomes a quoted literal, so a template joining the date and
            // counter placeholders becomes an expression over two string constants that the
            // database can evaluate.
            value = value.Replace(SerialTemplate.CounterSign, "'1111111111'");
            value = value.Replace(SerialTemplate.ClassificationSign, "'1234567890'");
            value = value.Replace(SerialTemplate.ItemCodeSign, "'12345678900987654321'");

            value = value.Replace(SerialTemplate.MORDNumSign, "'00000000001'");
            value = value.Replace(SerialTemplate.PORDNumSign, "'00000000001'");

            // Text starting with exec, execute or call runs unchanged; anything else is treated as
            // an expression and wrapped in Select, with FROM DUMMY added on HANA, which needs a
            // table in a SELECT.
            if (!value.StartsWith("exec", StringComparison.InvariantCultureIgnoreCase) && !value.StartsWith("execute", StringComparison.InvariantCultureIgnoreCase) && !value.StartsWith("call", StringComparison.InvariantCultureIgnoreCase))
            {
                value = "Select " + value;
                if (ConnectionHolder.DbType == DatabaseType.Hana)
                    value += " FROM DUMMY";
            }
            try
            {
                var sqlResult = new QueryManager() { CommandText = value }.Execute(this.Token);
                // Only the first column of the first row is checked, after trimming.
                string result = sqlResult.Fields.Item(0).Value.Trim();
                sqlResult.CleanMemory();
                // More than 36 characters fails; an empty result fails only when serials must be
                // unique by serial number.
                if (result.Length > 36)
                    throw new BatchGenaratorExpressionToLongException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateFormulaToLong", result));
                else if (result.Length == 0 && ValidateSerialNumber)
                    throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_SerialTemplate_PF_SerialUnique", "Dist Number"));
            }
            catch (Exception exc)
            {
                // Every failure in this block, including the two thrown above, is rewrapped as a
                // generation failure carrying the original message and exception.
                throw new BatchTemplateGenerationFailedException(Translation.GetTranslatedMessage("CT_PF_SerialTemplateDistGeneratorExceptionFailed", exc.Message), exc);
            }
            return true;
        }

        internal void ValidateCustomProcedure()
        {
            if (CanUseProcedure)
            {
                // The name is upper-cased and any embedded double quote doubled, so it stays one
                // quoted identifier; HANA gets call with parenthesised arguments, other databases
                // exec with a bare list.
                var preparedSqlBuilder = new StringBuilder(ConnectionHolder.DbType == DatabaseType.Hana ? "call \"" : "exec \"");
                preparedSqlBuilder.Append(this.U_ProcedureName.ToUpper().Replace("\"", "\"\""));
                preparedSqlBuilder.Append("\" ");
                if (ConnectionHolder.DbType == DatabaseType.Hana)
                    preparedSqlBuilder.Append("(");

                preparedSqlBuilder.Append("@NumberOfSerials, @Counter, @Date, @Classification, @ItemCode, @MORNumber, @PickNumber");
                if (ConnectionHolder.DbType == DatabaseType.Hana)
                    preparedSqlBuilder.Append(")");
                var query = new QueryManager();
                query.CommandText = preparedSqlBuilder.ToString();
                // Ten serials are requested with fixed sample values; the date is the company date
                // formatted with the distribution pattern.
                query.AddParameter("NumberOfSerials", 10);
                query.AddParameter("Counter", this.U_DistCntr);
                query.AddParameter("Date", ConnectionHolder.GetCompanyDateTime(this.Token).ToString(U_DistDtFr));
                query.AddParameter("Classification", "1234567890");
                query.AddParameter("ItemCode", "12345678900987654321");
                Int32 MORNumber = 1000000;
                Int32 PickNumber = 1000000;
                query.AddParameter("MORNumber", MORNumber);
                query.AddParameter("PickNumber", PickNumber);
                using (var record = query.Execute(Token))
                {

                    // The procedure must return exactly one row per requested serial, so any other
                    // count fails and the message includes the prepared SQL.
                    if (record.RecordCount != 10)
                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_GenerateSerialsWrongNumberOfSerials", U_ProcedureName, query.GetPreparedSQL()));
                    // Each row is read by the three column names the generator relies on.
                    for (int i = 0; i < record.RecordCount; i++)
                    {
                        record.Fields.Item("SerialNumber").Value.ToString();
                        record.Fields.Item("LotNumber").Value.ToString();
                        record.Fields.Item("ManufacturingSerialNumber").Value.ToString();
                        record.MoveNext();
                    }
                }
            }
        }
        #endregion
    }
}
