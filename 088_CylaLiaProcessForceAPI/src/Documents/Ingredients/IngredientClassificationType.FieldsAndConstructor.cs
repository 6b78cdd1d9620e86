/*
 * Holds the fields, remarks property and setup for a master-data record whose table name drives
 * both code generation and lookups. The constructor fixes the record's identifiers, BeforeAdd
 * fills Code and checks U_Code before the base add runs, and GetByCode resolves a U_Code to a
 * record through GetByKey.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class IngredientClassificationType :UDOBean, IIngredientClassificationType
    { 
        /// <summary>
        /// Backing delegate for U_RemarksChanged; the custom event accessors add and remove
        /// handlers on it directly.
        /// </summary>
        private EventHandler remarksChangedHandler;
        #region Fields
        private string _code = string.Empty;
        private string _name = string.Empty;
        private string _canceled = string.Empty;
        private string _object = string.Empty;
        private string _transfered = string.Empty;
        /// <summary>
        /// Date fields start at midnight today, while the matching time fields below keep the full
        /// current time.
        /// </summary>
        private DateTime _createDate = DateTime.Today;
        private DateTime _createTime = DateTime.Now;
        private DateTime _updateDate = DateTime.Today;
        private DateTime _updateTime = DateTime.Now;
        private string _dataSource = string.Empty;
        private string _u_PFVersion = string.Empty;
        private string _u_PFDBVersion = string.Empty;
        private string _u_Code = string.Empty;
        private string _u_Name = string.Empty;
        private string _u_Remarks = string.Empty;
        #endregion
        #region Properties
        public event EventHandler U_RemarksChanged
        {
            add { remarksChangedHandler += value; }
            remove { remarksChangedHandler -= value; }
        }

        public string U_Remarks
        {
            get { return _u_Remarks; }
            set
            {
                // Assigning the same value raises nothing, and a real change notifies listeners
                // only while RaiseEvents is true.
                if (_u_Remarks != value)
                {
                    _u_Remarks = value;
                    if (remarksChangedHandler != null && RaiseEvents)
                        remarksChangedHandler.Invoke(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region Constructor

        public IngredientClassificationType()
        {
            DocumentType = UDOTypes.MasterData;
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            UDOCode = "CT_PF_IgdClassType";
            // TableName is reused by BeforeAdd for code generation and by GetByCode for its query.
            TableName = "CT_PF_OICT";
        }

        #endregion Constructor
        protected override bool BeforeAdd()
        {
                    // Code is generated before U_Code is checked, so a failed add may still have
                    // filled Code.
                    if (string.IsNullOrEmpty(Code))
                    {
                        var codeGenerator = new CodeGenerator(TableName);
                        Code = codeGenerator.GenerateCode(Token);
                    }
                    // An empty U_Code stops the add with a translated UDOException before the base
                    // hook runs.
                    if (string.IsNullOrEmpty(U_Code))
                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_EmptyIgdClassTypeCode"), UDOCode);
            return base.BeforeAdd();
        }
        public int GetByCode(string code)
        {
            var qm = new QueryManager();
            // The query targets the table name with an "@" prefix, e.g. "@CT_PF_OICT".
            qm.SimpleTableName = $"@{TableName}";

            qm.SetSimpleResultFields("Code");
            qm.SetSimpleWhereFields("U_Code");

            using (var Rs = qm.ExecuteSimpleParameters(Token, code))
            {
                // Returns -1 when no row has this U_Code; otherwise passes the matched row's Code
                // to GetByKey and returns its result.
                return Rs.RecordCount == 0 ? -1 : GetByKey(Rs.Fields.Item("Code").Value);
            }
        }
    }
}
