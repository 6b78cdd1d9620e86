/*
 * Holds the field values of a master-data record in the CT_PF_ORSCD table and fills in its Code
 * and Name just before it is added. BeforeAdd rejects an empty reason code, stamps one generated
 * value into both _code and _name, and then defers to the base add checks. U_ReasonGroup and
 * U_Remarks store a value only when it differs from the current one. Only then, if RaiseEvents is
 * true and a handler is subscribed, do they notify listeners through the private delegates ryb and
 * ryc.
 */
using System;

using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ReasonCode
{
    partial class ReasonCode : UDOBean, IReasonCode
    {
        /// <summary>
        /// Backing delegate for U_ReasonGroupChanged, invoked from the U_ReasonGroup setter.
        /// </summary>
        private EventHandler ryb;
        /// <summary>
        /// Backing delegate for U_RemarksChanged, invoked from the U_Remarks setter.
        /// </summary>
        private EventHandler ryc;

        #region Local Variables

        #region  SAPFields
        string _code = string.Empty;        /* Code */
        string _name = string.Empty;        /* Name */
        int _docEntry = 0;        /* DocEntry */
        string _canceled = string.Empty;        /* Canceled */
        string _object = string.Empty;        /* Object */
        int _logInst = 0;        /* LogInst */
        int _userSign = 0;        /* UserSign */
        string _transfered = string.Empty;        /* Transfered */
        /// <summary>
        /// Date fields default to today at midnight, while the time fields take the full moment the
        /// object is built.
        /// </summary>
        DateTime _createDate = DateTime.Today;        /* CreateDate */
        DateTime _createTime = DateTime.Now;        /* CreateTime */
        DateTime _updateDate = DateTime.Today;        /* UpdateDate */
        DateTime _updateTime = DateTime.Now;        /* UpdateTime */
        string _dataSource = string.Empty;        /* DataSource */
        string _u_PFVersion = string.Empty;        /* U_PFVersion */
        string _u_PFDBVersion = string.Empty;       /* U_PFDBVersion*/
        string _u_ReasonCode = string.Empty;        /* U_ReasonCode */
        string _u_ReasonDesc = string.Empty;        /* U_ReasonDesc */
        string _u_ReasonGroup = string.Empty;        /* U_ReasonGroup */
        string _u_Remarks = string.Empty;        /* U_Remarks */

        #endregion SAPFields

        #endregion Local Variables

        /// <summary>
        /// Fixes the record's identity as master data with its UDO code and table name, and starts
        /// with empty child and dynamic-field dictionaries.
        /// </summary>
        public ReasonCode()
        {
            DocumentType = UDOTypes.MasterData;
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            UDOCode = "CT_PF_ReasonCodes";
            TableName = "CT_PF_ORSCD";
            List_DynamicFields = new Dictionary<string, string>();
        }

        #region Methods
        protected override bool BeforeAdd()
        {
            try
            {
                // A null or empty reason code aborts the add before any code is generated.
                if (string.IsNullOrEmpty(_u_ReasonCode))
                    throw new UDOException("ReasonCode field cannot be empty", UDOCode);
                // Code and Name share one generated value, replacing whatever the caller set.
                string NameValue = GenerateCodeValue();
                _code = NameValue;
                _name = NameValue;

                // Base checks run only after Code and Name are filled.
                return base.BeforeAdd();
            }
            catch (Exception)
            {
                throw;
            }
        }

        private string GenerateCodeValue()
        {
            // Builds a fresh generator for the table on each call and passes the bean's Token.
            return new CylaLia.Core.DI.Tools.CodeGenerator("CT_PF_ORSCD").GenerateCode(Token);
        }
        #endregion Methods

        #region Events

        #region Public Event
        public event EventHandler U_ReasonGroupChanged
        {
            add { this.ryb += value; }
            remove { this.ryb -= value; }
        }
        #endregion Public Event

        #region Property
        public string U_ReasonGroup
        {
            get { return _u_ReasonGroup; }
            set
            {
                // Assigning the current value again, such as "A" over "A", stores nothing and
                // fires no event.
                if (_u_ReasonGroup != value)
                {
                    _u_ReasonGroup = value;
                    // The null check skips the call when nobody is subscribed, and RaiseEvents
                    // false silences it.
                    if (ryb != null && RaiseEvents)
                        ryb(this, new EventArgs());
                }
            }
        }
        #endregion Property

        #region Public Events

        public event EventHandler U_RemarksChanged
        {
            add { this.ryc += value; }
            remove { this.ryc -= value; }
        }

        #endregion Public Events

        #region Properties


        public string U_Remarks
        {
            get { return _u_Remarks; }
            set
            {
                if (_u_Remarks != value)
                {
                    _u_Remarks = value;
                    if (ryc != null && RaiseEvents)
                        ryc(this, new EventArgs());
                }
            }
        }
        #endregion Properties


        #endregion Events
    }
}
