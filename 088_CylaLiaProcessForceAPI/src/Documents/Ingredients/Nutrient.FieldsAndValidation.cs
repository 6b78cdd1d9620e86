/*
 * Defines the nutrient master-data record: field defaults, UDO and table identifiers set in the
 * constructor, a remarks property that raises a change event, and checks before saving. Add and
 * update both validate the required code, category and unit fields first; add then generates a
 * code for the table and copies it into Code and Name before deferring to the base class.
 * GetByCode finds a row's key by its U_Code value and loads it through GetByKey.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class Nutrient : UDOBean, INutrient
    {
        /// <summary>
        /// Backing delegate for U_RemarksChanged, invoked from the U_Remarks setter.
        /// </summary>
        private EventHandler SpareHandler19;
        #region Fields

        private string _code = string.Empty;
        private string _name = string.Empty;
        private string _canceled = string.Empty;
        private string _object = string.Empty;
        private string _transfered = string.Empty;
        /// <summary>
        /// Timestamps default to construction time: date fields hold today at midnight, time fields
        /// the full current moment.
        /// </summary>
        private System.DateTime _createDate = System.DateTime.Today;
        private System.DateTime _createTime = System.DateTime.Now;
        private System.DateTime _updateDate = System.DateTime.Today;
        private System.DateTime _updateTime = System.DateTime.Now;
        private string _dataSource = string.Empty;
        private string _u_PFVersion = string.Empty;
        private string _u_PFDBVersion = string.Empty;
        private string _u_Code = string.Empty;
        private string _u_Desc = string.Empty;
        private string _u_UoM = string.Empty;
        private string _u_CatCode = string.Empty;
        private string _u_AltCode = string.Empty;
        private string _u_Remarks = string.Empty;

        #endregion

        #region Builder

        public Nutrient()
        {
            DocumentType = UDOTypes.MasterData;

            List_DynamicFields = new Dictionary<string, string>();

            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();

            UDOCode = "CT_PF_Nutrient";
            // GetByCode queries this name with an "@" prefix, giving "@CT_PF_ONUT".
            TableName = "CT_PF_ONUT";
        }

        #endregion

        #region Properties

        /// <summary>
		/// Remarks
		/// </summary> 
        public event EventHandler U_RemarksChanged
        {
            add { SpareHandler19 += value; }
            remove { SpareHandler19 -= value; }
        }
		public string U_Remarks
        {
            get { return _u_Remarks; }
            set
            {
                // Only a real change assigns and notifies; setting an equal value raises nothing,
                // and RaiseEvents false suppresses the event.
                if (_u_Remarks != value)
                {
                    _u_Remarks = value;

                    if (SpareHandler19 != null && RaiseEvents)
                    {
                        SpareHandler19(this, new EventArgs());
                    }
                }
            }
        }
        #endregion

        #region Public methods

        protected override bool BeforeAdd()
        {
            ValidateRequiredFields();

            // Generation runs only after validation passes, so an invalid record never consumes a
            // code.
            string csCode = new CylaLia.Core.DI.Tools.CodeGenerator(TableName).GenerateCode(this.Token);
            // A null or empty result aborts the add before Code or Name are touched.
            if (string.IsNullOrEmpty(csCode))
            {
                throw new UDOException("The code value could not be generated.", this.UDOCode);
            }

            Code = csCode;
            Name = csCode;

            return base.BeforeAdd();
        }

        protected override bool BeforeUpdate()
        {
            ValidateRequiredFields();

            return base.BeforeUpdate();
        }

        public int GetByCode(string code)
        {
            QueryManager qm = new QueryManager();

            qm.SimpleTableName = "@" + TableName;
            qm.SetSimpleResultFields(new string[] { "Code" });
            qm.SetSimpleWhereFields(new string[] { "U_Code" });

            using (var rset = qm.ExecuteSimpleParameters(Token, code))
            {
                // Returns -1 when no row matches; otherwise returns whatever GetByKey returns.
                if (rset.RecordCount == 0) return -1;

                // Held as dynamic, so the GetByKey overload is chosen at run time from the field
                // value's actual type.
                dynamic V = rset.Fields.Item("Code").Value;
                return GetByKey(V);
            }
        }
        #endregion

        #region Private Methods
		
		private void ValidateRequiredFields()
        {
            // Checks run in the order code, category, unit; the first missing field throws, so
            // only one message is reported.
            if (string.IsNullOrEmpty(U_Code))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Nutrient_Code_Missing"), "CT_PF_Nutrient");
            if (string.IsNullOrEmpty(U_CatCode))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Nutrient_CatCode_Missing"), "CT_PF_Nutrient");
            if (string.IsNullOrEmpty(U_UoM))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Nutrient_UoM_Missing"), "CT_PF_Nutrient");
        }

        #endregion
    }
}
