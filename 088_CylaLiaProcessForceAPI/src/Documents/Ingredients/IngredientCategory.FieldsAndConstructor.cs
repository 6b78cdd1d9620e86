/*
 * Models an ingredient category master-data record with string and timestamp fields, a
 * change-notifying U_Remarks property, add-time validation and a lookup by category code. The
 * constructor fixes the record's UDO code and table name, and BeforeAdd passes that table name to
 * the code generator when no Code is set. BeforeAdd then requires a non-empty U_Code before
 * deferring to the base add logic. GetByCatCode finds a Code through U_Code and loads that record
 * by key.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class IngredientCategory : UDOBean, IIngredientCategory
    { 
        /// <summary>
        /// Backing delegate for U_RemarksChanged; the explicit add and remove accessors combine
        /// handlers into it.
        /// </summary>
        private EventHandler yfv;

        private string _code=string.Empty;

        private string _name=string.Empty;
   

        private string _canceled=string.Empty;
   

        private string _object=string.Empty;
   

        private string _transfered=string.Empty;
   

        /// <summary>
        /// Date defaults take today's date and the current time at construction, so a new instance
        /// carries its creation moment until overwritten.
        /// </summary>
        private DateTime _createDate=System.DateTime.Today;
   

        private DateTime _createTime=System.DateTime.Now;
   

        private DateTime _updateDate=System.DateTime.Today;
   

        private DateTime _updateTime=System.DateTime.Now;
   

        private string _dataSource=string.Empty;
   

        private string _u_PFVersion=string.Empty;
   

        private string _u_PFDBVersion=string.Empty;
   

        private string _u_Code=string.Empty;

        private string _u_Name=string.Empty;
   

        private string _u_Remarks=string.Empty;
        public event EventHandler U_RemarksChanged
        {
            add
            {
                yfv += value;
            }
            remove
            {
                yfv -= value;
            }
        }
        public string U_Remarks
        {
            get
            {
                return _u_Remarks;
            }
            set
            {
                // Assigning an equal value raises nothing; handlers fire only on a real change and
                // only while RaiseEvents is true.
                if (_u_Remarks != value)
                {
                    _u_Remarks = value;
                    if (yfv != null && RaiseEvents)
                    {
                        yfv(this, EventArgs.Empty);
                    }
                              
                }
            }
        }
        
        public IngredientCategory()
        {
            DocumentType = UDOTypes.MasterData;
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            UDOCode= "CT_PF_IdgCategory";
            TableName =  "CT_PF_OIGC";
        }

        protected override bool BeforeAdd()
        {
            // An empty Code is filled from the generator before validation, so a missing U_Code
            // still throws even though a Code was already generated.
            if (string.IsNullOrEmpty(Code))
            {
                CodeGenerator codeGenerator = new CodeGenerator(TableName);
                Code = codeGenerator.GenerateCode(Token);
            }
            if (string.IsNullOrEmpty(U_Code))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_EmptyIngredientCategoryCode"), UDOCode);
            return base.BeforeAdd();
        }

        [Log]
        public int GetByCatCode(string code)
        {
            QueryManager queryManager = new QueryManager { SimpleTableName = "@CT_PF_OIGC" };
            queryManager.SetSimpleResultFields(new[] { "Code" });
            queryManager.SetSimpleWhereFields(new[] { "U_Code" });
           
            
            // The single parameter binds to the U_Code where field; on a match the found Code is
            // passed to GetByKey, whose result is returned as is.
            using (var record = queryManager.ExecuteSimpleParameters(Token, new object[] { code }))
            {
                // if the category code does not exist the function returns -1
                return record.RecordCount == 0 ? -1 : this.GetByKey(record.Fields.Item("Code").Value);
            }
        }
    }
}
