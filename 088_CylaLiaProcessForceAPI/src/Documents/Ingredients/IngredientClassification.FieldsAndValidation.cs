/*
 * Holds the ingredient classification record's class type and remarks fields and checks the record
 * before it is saved. Each setter raises its change event only when the value actually changes and
 * RaiseEvents is set. Before an add, it checks that U_Code is filled, generates a code for the
 * CT_PF_OICS table and uses it as both Code and Name. Before an update, it repeats only the U_Code
 * check. A failed check or an empty generated code throws UDOException, so the base hook is not
 * reached.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class IngredientClassification : UDOBean, IIngredientClassification
    {
        public event EventHandler U_ClassTypeChanged
        {
            add { ChangeHandler18 += value; }
            remove { ChangeHandler18 -= value; }
        }

        public string U_ClassType
        {
            get { return _u_ClassType; }
            set
            {
                // Equal strings, compared by value, skip both the store and the event.
                if (_u_ClassType != value)
                {
                    _u_ClassType = value;
                    // With RaiseEvents off, the new value is still stored but no handler is
                    // called.
                    if ((ChangeHandler18 != null) && (RaiseEvents))
                    {
                       ChangeHandler18(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler U_RemarksChanged
        {
            add { ChangeHandler19 += value; }
            remove { ChangeHandler19 -= value; }
        }

        public string U_Remarks
        {
            get { return _u_Remarks; }
            set
            {
                if (_u_Remarks != value)
                {
                    _u_Remarks = value;
                    if ((ChangeHandler19 != null) && (RaiseEvents))
                    {
                        ChangeHandler19(this, EventArgs.Empty);
                    }
                }
            }
        }

        string _code = string.Empty;
        string _name = string.Empty;
        string _canceled = string.Empty;
        string _object = string.Empty;
        string _transfered = string.Empty;
        /// <summary>
        /// Defaults are taken once per instance at construction: the date fields get today's date
        /// at midnight and the time fields get the current moment.
        /// </summary>
        DateTime _createDate = DateTime.Today;
        DateTime _createTime = DateTime.Now;
        DateTime _updateDate = DateTime.Today;
        DateTime _updateTime = DateTime.Now;
        string _dataSource = string.Empty;
        string _u_PFVersion = string.Empty;
        string _u_PFDBVersion = string.Empty;
        string _u_Code = string.Empty;
        string _u_Desc = string.Empty;
        string _u_ClassType = string.Empty;
        string _u_Remarks = string.Empty;

        /// <summary>
        /// Every instance starts with empty collections, so entries can be added without null
        /// checks.
        /// </summary>
        public IngredientClassification()
        {
            DocumentType = UDOTypes.MasterData;
            List_DynamicFields = new System.Collections.Generic.Dictionary<string, string>();
            Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>();
            ChildDictionary = new System.Collections.Generic.Dictionary<string, string>();

            UDOCode = "CT_PF_IgdClass"; // The UDO Code.
            TableName = "CT_PF_OICS";
        }
        #region Events

        protected override bool BeforeAdd()
        {
            // Validation runs first, so a record missing U_Code throws before any code is
            // generated.
            ValidateRequiredFields();
            var codeGen = new CylaLia.Core.DI.Tools.CodeGenerator("CT_PF_OICS");
            var code = codeGen.GenerateCode(Token);
            // A null or empty result from the generator stops the add here, before Code and Name
            // are set.
            if (string.IsNullOrEmpty(code))
            {
                throw new UDOException("The code value could not be generated.", "CT_PF_IgdClass");
            }
            Code = code;
            // Name gets the same generated value as Code.
            Name = code;
            return base.BeforeAdd();
        }

        protected override bool BeforeUpdate()
        {
            ValidateRequiredFields();
            return base.BeforeUpdate();
        }

        private void ValidateRequiredFields()
        {
            // Only U_Code is required: null and empty both fail, while a whitespace-only value
            // passes.
            if (string.IsNullOrEmpty(U_Code))
            {
                // The message is looked up by translation key, and the UDO code is passed as the
                // exception's second argument.
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_IdgClass_Code_Missing"), "CT_PF_IgdClass");
            }
        }

        #endregion Events
    }
}
