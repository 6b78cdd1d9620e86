// File:    BatchTemplate.cs
// Purpose: Defines Class BatchTemplate
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Generators;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.Translations;
using CylaLia.Core.DI;

namespace CylaLia.ProcessForce.API.Documents.BatchTemplate
{
    /// <summary>
    /// Business class BatchTemplate
    /// </summary>
    internal partial class BatchTemplate : UDOBean, IBatchTemplate
    {
        #region Constructors

        /// <summary>
        /// Holds a batch template record and, before it is added or updated, checks its two
        /// template expressions by running them against the database. The constructor fixes the UDO
        /// code and table name and starts with empty dynamic-field and child dictionaries.
        /// ValidateFormula and ValidateSuppFormula follow the same path: they substitute sample
        /// values for each placeholder sign, wrap the text in a SELECT, execute it through
        /// QueryManager, and reject results longer than 36 characters. BeforeAdd and BeforeUpdate
        /// call both checks, main template first, unless Generate is set, so any failure aborts the
        /// save.
        /// </summary>
        public BatchTemplate()
        {
            this.UDOCode = "CT_PF_BatchTemplate";
            this.TableName = "CT_PF_OBTM";
            this.List_DynamicFields = new Dictionary<string, string>();
            this.ChildDictionary = new Dictionary<string, string>();
            this.Childs = new Dictionary<string, ChildBeans>();
        }

        #endregion

        #region Properties

        private string _code = string.Empty;
        private string _name = string.Empty;
        private string _canceled = string.Empty;
        private string _object = string.Empty;
        private string _transfered = string.Empty;
        /// <summary>
        /// The date and time defaults are taken when the object is constructed, not when it is
        /// saved.
        /// </summary>
        private DateTime _createDate = DateTime.Today;
        private DateTime _createTime = DateTime.Now;
        private DateTime _updateDate = DateTime.Today;
        private DateTime _updateTime = DateTime.Now;
        private string _dataSource = string.Empty;
        private string _u_PFVersion = string.Empty;
        private string _u_PFDBVersion = string.Empty;
        private string _u_TemplateName = string.Empty;
        private string _u_Remarks = string.Empty;
        private string _u_Template = "";
        private string _u_DateFormat = "yyyy-MM-dd";
        /// <summary>
        /// An empty SQL string literal, so a default supplementary template runs as Select '' and
        /// yields an empty result.
        /// </summary>
        private string _u_SuppTemplate = "''";
        private string _u_SuppDateFormat = "yyyy-MM-dd";

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns true or throws; it never returns false.
        /// </summary>
        internal bool ValidateFormula()
        {
            string strTemplate = this.U_Template;
            string codeDate = string.Empty;
            try
            {
                // An invalid format string makes ToString throw, which is turned into a date
                // format exception before any query runs. The date is quoted so it can stand as a
                // SQL string literal.
                codeDate = "'" + DateTime.Now.ToString(this.U_DateFormat) + "'";
            }
            catch
            {
                throw new BatchTemplateIncorrectDateFormatException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateDateFormatIncorrect"));
            };
            // An empty template becomes '' and runs as Select '', whose empty result is then
            // rejected by the length-zero check below.
            if (String.IsNullOrEmpty(strTemplate)) strTemplate = "''";
            // Rejected on the raw text, before any substitution.
            if (strTemplate.Contains("%%"))
            {
                throw new BatchTemplateGenerationFailedException(Translation.GetTranslatedMessage("CT_PF_ValidationFailedDoublePercentSign"));
            }
            // Each sign is replaced by a quoted sample value so the expression can run without
            // real document data.
            strTemplate = strTemplate.Replace(BatchTemplate.DateSign, codeDate);
            strTemplate = strTemplate.Replace(BatchTemplate.CounterSign, "'1111111111'");
            strTemplate = strTemplate.Replace(BatchTemplate.ClassificationSign, "'1234567890'");
            strTemplate = strTemplate.Replace(BatchTemplate.MORDNumSign, "'00000000001'");
            strTemplate = strTemplate.Replace(BatchTemplate.PORDNumSign, "'00000000001'");
            strTemplate = strTemplate.Replace(BatchTemplate.ItemCodeSign, "'12345678900987654321'");
            // Text starting with Call or Exec, in any case, runs as written. Anything else is
            // treated as an expression. For example 'ABC' becomes Select 'ABC', or Select 'ABC'
            // FROM DUMMY on HANA, which needs a FROM clause.
            if (!strTemplate.StartsWith("Call", StringComparison.InvariantCultureIgnoreCase) && !strTemplate.StartsWith("Exec", StringComparison.InvariantCultureIgnoreCase))
            {
                strTemplate = "Select " + strTemplate;
                if (CylaLia.Core.Connection.ConnectionHolder.DbType == CylaLia.Core.Connection.DatabaseType.Hana)
                    strTemplate += " FROM DUMMY";
            }
            CTRecordset recordSet;
            string genCode;
            try
            {
                QueryManager queryManager = new QueryManager
                {
                    CommandText = strTemplate
                };
                recordSet = queryManager.Execute(Token);
                // Only the first column of the first row is read, cast to string and trimmed
                // before its length is checked.
                genCode = ((string)recordSet.Fields.Item(0).Value).Trim();
                recordSet.CleanMemory();
                // A result of 37 or more characters is refused.
                if (genCode.Length > 36)
                    throw new BatchGenaratorExpressionToLongException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateFormulaToLong", genCode));
                if (genCode.Length == 0)
                    throw new BatchGenaratorExpressionToLongException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateFormulaIsEmpty", genCode));
            }
            catch (Exception ex)
            {
                // Every failure inside the try, including the two length checks above, is
                // rewrapped with the original message and kept as the inner exception.
                throw new BatchTemplateGenerationFailedException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateGeneratorExceptionFailedvcaVlidateBT", ex.Message), ex);
            }

            return true;
        }

        /// <summary>
        /// Same steps as ValidateFormula but for the supplementary template and date format. Unlike
        /// ValidateFormula, an empty result is accepted here.
        /// </summary>
        internal bool ValidateSuppFormula()
        {
            string strTemplate = this.U_SuppTemplate;
            string codeDate = string.Empty;
            try
            {
                codeDate = "'" + DateTime.Now.ToString(this.U_SuppDateFormat) + "'";
            }
            catch
            {
                throw new BatchTemplateIncorrectDateFormatException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateSuppDateFormatIncorrect"));
            };
            if (String.IsNullOrEmpty(strTemplate)) strTemplate = "''";
            if (strTemplate.Contains("%%"))
            {
                throw new BatchTemplateGenerationFailedException(Translation.GetTranslatedMessage("CT_PF_ValidationFailedDoublePercentSign"));
            }
            strTemplate = strTemplate.Replace(BatchTemplate.DateSign, codeDate);
            strTemplate = strTemplate.Replace(BatchTemplate.CounterSign, "'1111111111'");
            strTemplate = strTemplate.Replace(BatchTemplate.MORDNumSign, "'00000000001'");
            strTemplate = strTemplate.Replace(BatchTemplate.PORDNumSign, "'00000000001'");
            strTemplate = strTemplate.Replace(BatchTemplate.ClassificationSign, "'1234567890'");
            strTemplate = strTemplate.Replace(BatchTemplate.ItemCodeSign, "'12345678900987654321'");
            if (!strTemplate.StartsWith("Call", StringComparison.InvariantCultureIgnoreCase) && !strTemplate.StartsWith("Exec", StringComparison.InvariantCultureIgnoreCase))
            {
                strTemplate = "Select " + strTemplate;
                if (CylaLia.Core.Connection.ConnectionHolder.DbType == CylaLia.Core.Connection.DatabaseType.Hana)
                    strTemplate += " FROM DUMMY";
            }
            CTRecordset recordSet;
            string genCode;
            try
            {
                QueryManager queryManager = new QueryManager { CommandText = strTemplate };
                recordSet = queryManager.Execute(Token);
                genCode = ((string)recordSet.Fields.Item(0).Value).Trim();
                recordSet.CleanMemory();
                if (genCode.Length > 36)
                    throw new BatchGenaratorExpressionToLongException(Translation.GetTranslatedMessage("CT_PF_BatchSuppTemplateFormulaToLong", genCode));
            }
            catch (Exception ex)
            {
                throw new BatchTemplateGenerationFailedException(Translation.GetTranslatedMessage("CT_PF_BatchTemplateGeneratorExceptionFailedvcaVlidateST", ex.Message), ex);
            }
            return true;
        }
        #endregion

        #region Protected Methods

        protected override bool BeforeUpdate()
        {
            // Exceptions from either check propagate, so base.BeforeUpdate is not reached when
            // validation fails.
            if (!this.Generate)
            {
                this.ValidateFormula();
                this.ValidateSuppFormula();
            }
            return base.BeforeUpdate();
        }

        protected override bool BeforeAdd()
        {
            // The base result is not used; this method returns true once its own checks pass.
            base.BeforeAdd();
            // A record cannot be added without a code.
            if (string.IsNullOrEmpty(this.Code))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BatchCodeNotFilled"), this.UDOCode);
            if (!this.Generate)
            {
                this.ValidateFormula();
                this.ValidateSuppFormula();
            }
            return true;
        }
        #endregion
    }
}
