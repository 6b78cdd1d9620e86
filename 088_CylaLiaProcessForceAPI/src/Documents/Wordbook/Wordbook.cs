/*
 * Represents one master-data record of the CT_PF_Wordbook user-defined object, stored in table
 * CT_PF_OWRD, with each field kept in a private backing field that starts as an empty string or
 * the current date and time. Before an add, it requires a word code, asks a code generator keyed
 * on the table name for a new code, and writes that code into both Code and Name. Before an
 * update, it only checks the word code. Code raises CodeChanged when its value changes.
 */
using System;
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core;

namespace CylaLia.ProcessForce.API.Documents.Wordbook
{
    [RequireLicence(RequiredLicenceType.PF)]
    internal partial class Wordbook : UDOBean, IWordbook
    {
        private int _docEntry;
        private int _logInst;
        private int _userSign;

        private string _code = String.Empty;
        private string _name = String.Empty;

        private string _canceled = String.Empty;
        private string _object = String.Empty;
        private string _transfered = String.Empty;
        /// <summary>
        /// Date fields start at today's date at midnight, while time fields start at the moment
        /// this instance is constructed.
        /// </summary>
        private DateTime _createDate = DateTime.Today;
        private DateTime _createTime = DateTime.Now;
        private DateTime _updateDate = DateTime.Today;
        private DateTime _updateTime = DateTime.Now;
        private string _dataSource = String.Empty;
        private string _u_WordCode = String.Empty;
        private string _u_WordName = String.Empty;
        private string _u_WordRemarks = String.Empty;
        private string _u_ItemProp = String.Empty;
        private string _u_TestProp = String.Empty;
        private string _u_RscProp = String.Empty;
        private string _u_OperProp = String.Empty;
        private string _u_OperIoProp = String.Empty;

        #region Constructors
        public Wordbook() : base()
        {

            this.DocumentType = UDOTypes.MasterData;

            // Child and dynamic-field dictionaries start empty rather than null.
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();

            UDOCode = "CT_PF_Wordbook";
            TableName = "CT_PF_OWRD";

            #region List_DynamicFields
            List_DynamicFields = new Dictionary<string, string>();

            #endregion

        }
        #endregion

        #region BeforeAdd/BeforeUpdate

        /// <summary>
        /// The word code is checked before a code is generated, so an invalid record never consumes
        /// a generated code. A null or empty generated code stops the add with an exception;
        /// otherwise the result comes from base.BeforeAdd.
        /// </summary>
        protected override bool BeforeAdd()
        {


            #region validation
            try
            {
                if (string.IsNullOrEmpty(U_WordCode))
                {
                    throw new UDOException("The word code value must be defined.", UDOCode);
                }
                string GeneratedCode = (new CylaLia.Core.DI.Tools.CodeGenerator(TableName)).GenerateCode(Token);
                if (String.IsNullOrEmpty(GeneratedCode))
                {
                    throw new UDOException("The code value could not be generated.", UDOCode);
                }
                // This assignment goes through the Code setter, so CodeChanged can fire here.
                Code = GeneratedCode;
                Name = GeneratedCode;
                return base.BeforeAdd();
            }
            catch (Exception)
            {
                throw;
            }

            #endregion


        }

        /// <summary>
        /// Code is not regenerated on update, so the stored code is kept.
        /// </summary>
        protected override bool BeforeUpdate()
        {

            #region validation
            try
            {
                if (string.IsNullOrEmpty(U_WordCode))
                {
                    throw new UDOException("The word code value must be defined.", UDOCode);
                }
                return base.BeforeUpdate();
            }
            catch (Exception)
            {
                throw;
            }

            #endregion


        }

        #endregion

        public event EventHandler CodeChanged;

        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                // Assigning the current value does nothing. For example, setting "A" twice raises
                // CodeChanged at most once.
                if (_code != value)
                {
                    _code = value;

                    // With RaiseEvents false, the value still changes but no event is raised.
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
