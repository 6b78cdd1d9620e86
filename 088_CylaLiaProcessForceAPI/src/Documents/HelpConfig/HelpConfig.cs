/*
 * Defines a master-data record that links a form type and an item unique ID to a help file path,
 * stored in the CT_PF_OHCF table under UDO code CT_PF_HelpConfig. Before an add or an update, all
 * three of those fields must be non-empty, or a UDOException is thrown. Adding also generates a
 * code and uses it as both Code and Name. GetByFormTypeItemUid finds the Code for a form type and
 * item pair and loads the record by that key.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;

namespace CylaLia.ProcessForce.API.Documents.HelpConfig
{
    [RequireLicence(RequiredLicenceType.ProcessForce)]
    partial class HelpConfig : UDOBean, IHelpConfig
    {
        // Stores values read from DB and compares with values that program trying to set
        #region Properites

        private string _code = string.Empty;

        private string _name = string.Empty;

        private int _docEntry;

        private string _canceled = string.Empty;

        private string _object = string.Empty;

        private int _logInst;

        private int _userSign;

        private string _transfered = string.Empty;

        private DateTime _createDate = DateTime.Today;

        /// <summary>
        /// Creation and update stamps default to today's date and the current time when the object
        /// is constructed, before any database load.
        /// </summary>
        private DateTime _createTime = DateTime.Now;

        private DateTime _updateDate = DateTime.Today;

        private DateTime _updateTime = DateTime.Now;

        private string _dataSource = string.Empty;

        private string _u_PFVersion = string.Empty;

        private string _u_PFDBVersion = string.Empty;

        private string _u_FormType = string.Empty;

        private string _u_ItemUniqueId = string.Empty;

        private string _u_HelpFilePath = string.Empty;
        #endregion


        /// <summary>
        /// Sets the base-class metadata; the empty Childs and ChildDictionary mean this record has
        /// no child tables.
        /// </summary>
        public HelpConfig()
        {
            DocumentType = API.Core.UDOTypes.MasterData;
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            UDOCode = "CT_PF_HelpConfig";
            TableName = "CT_PF_OHCF";
            List_DynamicFields = new Dictionary<string, string>();
        }

        #region Events
        #region Code
        [Log("extreeme")]
        public event EventHandler CodeChanged;
        public string Code
        {
            get { return _code; }
            set
            {
                // Assigning an unchanged code does nothing, so CodeChanged fires only on a real
                // change, and only while RaiseEvents is true.
                if (_code != value)
                {
                    this._code = value;
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion
        #endregion

        #region Functions
        [Log("detailed")]
        protected override bool BeforeAdd()
        {
            if (string.IsNullOrEmpty(U_FormType))
            {
                throw new UDOException("Invalid form type value.", "CT_PF_HelpConfig");
            }

            if (string.IsNullOrEmpty(U_ItemUniqueId))
            {
                throw new UDOException("Invalid item unique ID value.", "CT_PF_HelpConfig");
            }

            if (string.IsNullOrEmpty(U_HelpFilePath))
            {
                throw new UDOException("Invalid help file path.", "CT_PF_HelpConfig");
            }

            // Validation runs before this point, so the code generator is never called for a
            // record that would be rejected.
            var codeGenerator = new CodeGenerator("CT_PF_OHCF");

            var code = codeGenerator.GenerateCode(Token);

            // A null or empty generated code aborts the add instead of saving a record without a
            // key.
            if (string.IsNullOrEmpty(code))
            {
                throw new UDOException("The code value could not be generated.", "CT_PF_HelpConfig");
            }

            this.Code = code;
            // Name is set to the generated code, so the two are equal on every newly added record.
            this.Name = code;

            return base.BeforeAdd();
        }

        [Log("detailed")]
        protected override bool BeforeUpdate()
        {
            // Update repeats the add checks but keeps the existing Code, so no new code is
            // generated.
            if (string.IsNullOrEmpty(U_FormType))
            {
                throw new UDOException("Invalid form type value.", "CT_PF_HelpConfig");
            }

            if (string.IsNullOrEmpty(U_ItemUniqueId))
            {
                throw new UDOException("Invalid item unique ID value.", "CT_PF_HelpConfig");
            }

            if (string.IsNullOrEmpty(U_HelpFilePath))
            {
                throw new UDOException("Invalid help file path.", "CT_PF_HelpConfig");
            }

            return base.BeforeUpdate();
        }

        [Log("extreeme")]
        public bool GetByFormTypeItemUid(string formType, string itemUniqueId)
        {
            QueryManager queryManager;
            CTRecordset recordSet;
            bool retval;


            try
            {
                queryManager = new QueryManager();
                // The query uses the "@"-prefixed table name, while the TableName set in the
                // constructor has no prefix.
                queryManager.SimpleTableName = "@CT_PF_OHCF";
                queryManager.SetSimpleResultFields(new string[] { "Code" });
                queryManager.SetSimpleWhereFields(new string[] { "U_FormType", "U_ItemUniqueId" });

                // Parameter order matches the where fields, so formType is compared with
                // U_FormType and itemUniqueId with U_ItemUniqueId.
                recordSet = queryManager.ExecuteSimpleParameters(Token, new object[] { formType, itemUniqueId });

                // The using block disposes the recordset on both the not-found return and the
                // found return.
                using (recordSet)
                {
                    if (recordSet.RecordCount == 0)
                    {
                        retval = false;
                        return retval;
                    }

                    // When several rows match, only the current row's Code is loaded; GetByKey's
                    // result is ignored, so the method returns true whenever any row matched.
                    GetByKey(recordSet.Fields.Item("Code").Value);

                    retval = true;
                    return retval;
                }
            }
            catch (Exception ex)
            {
                // Failures from the query or from GetByKey are wrapped here; a missing match is
                // not an error and returns false instead.
                throw new UDOException("Data could not be loaded.", ex);
            }
        }
        #endregion
    }
}
