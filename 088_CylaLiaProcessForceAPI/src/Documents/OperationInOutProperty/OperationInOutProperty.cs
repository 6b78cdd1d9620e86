/*
 * Holds a master-data record mapped to table CT_PF_OIOP, with one child collection stored in
 * CT_PF_IOP1. GetByOprPrpCode finds a record's Code by its property code and then loads that
 * record through GetByKey. Before an add or an update, both the property code and the property
 * name must be filled. An add gives the record a generated Code and copies it into Name. An update
 * refuses to change the property code while the stored code is still in use, and both delete
 * checks share that usage query.
 */
#region

using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Queries.TechnologyQueries;
using PostSharp.Patterns.Diagnostics;

#endregion

namespace CylaLia.ProcessForce.API.Documents.OperationInOutProperty
{
    [RequireLicence(RequiredLicenceType.BASIC)]
    internal partial class OperationInOutProperty : UDOBean, IOperationInOutProperty
    {
        private EventHandler codeChangedHandler;
        private EventHandler nameChangedHandler;
        private int _docEntry;
        private EventHandler docEntryChangedHandler;
        private EventHandler canceledHandlers;
        private EventHandler objectHandlers;
        private int _logInst;
        private EventHandler logInstHandlers;
        private int _userSign;
        private EventHandler userSignHandlers;
        private EventHandler transferedHandlers;
        private EventHandler createDateHandlers;
        private EventHandler createTimeChangedHandler;
        private EventHandler updateDateChangedHandler;
        private EventHandler updateTimeChangedHandler;
        private EventHandler dataSourceChangedHandler;
        private EventHandler codeChangedHandler2;
        private EventHandler nameChangedHandler2;
        private EventHandler readHandler;

        [Log("Extreeme")]
        public int GetByOprPrpCode(string propertyCode)
        {
            // A null or empty code returns -1 without querying, the same result as a code that
            // matches no row.
            if (String.IsNullOrEmpty(propertyCode))
            {
                return -1;
            }
            var queryManager = new QueryManager();
            // The query uses the '@'-prefixed table name, while TableName in the constructor holds
            // the name without it.
            queryManager.SimpleTableName = "@CT_PF_OIOP";
            queryManager.SetSimpleResultFields(new[] { "Code" });
            queryManager.SetSimpleWhereFields(new[] { "U_PrpCode" });
            // The using block disposes the recordset on every path, including the early returns
            // inside it.
            using (var recordSet = queryManager.ExecuteSimpleParameters(Token, propertyCode))
            {
                if (recordSet.RecordCount > 0)
                {
                    // If several rows share the property code, only the Code of the first row
                    // returned is loaded. The result of GetByKey is passed back unchanged.
                    return GetByKey(recordSet.Fields.Item("Code").Value);
                }
                return -1;
            }
        }
        

        public OperationInOutProperty() 
        {
            DocumentType = UDOTypes.MasterData;
            // Childs is keyed by "iprWrdMtx", and ChildDictionary maps the child table CT_PF_IOP1
            // to that same key, so the two entries must stay in step.
            Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>();
            Childs.Add("iprWrdMtx", new OperationInOutPropertyWords(true, this));
            ChildDictionary = new Dictionary<string, string>();
            UDOCode = "CT_PF_OIOP_CODE";
            ChildDictionary.Add("CT_PF_IOP1","iprWrdMtx");
            TableName = "CT_PF_OIOP";
        }

        private string _code = String.Empty;
        private string _name = String.Empty;
        private string _canceled = String.Empty;
        private string _object = String.Empty;
        private string _transfered = String.Empty;
        private DateTime _createDate = DateTime.Today;
        private DateTime _createTime = DateTime.Now;
        private DateTime _updateDate = DateTime.Today;
        private DateTime _updateTime = DateTime.Now;
        private string _dataSource = String.Empty;
        private string _u_OprPrpCode = String.Empty;
        private string _u_OprPrpName = String.Empty;
        private string _u_OprPrpRemarks = String.Empty;

        [Log("Detailed")]
        protected override bool BeforeAdd()
        {
            // The checks throw instead of returning false, so a missing code or name stops the add
            // with a UDOException.
            if (String.IsNullOrEmpty(U_PrpCode))
            {
                throw new UDOException("Please fill the U_OprPrpCode field.", "OperationProperty");
            }
            if (String.IsNullOrEmpty(U_PrpName))
            {
                throw new UDOException("Please fill the U_OprPrpName field.", "OperationProperty");
            }
            // Code comes from a CodeGenerator built on TableName, and Name is set to the same
            // value, so after an add Name always equals Code.
            Code = GenerateCode();
            Name = Code;
            return base.BeforeAdd();
        }

        [Log("Detailed")]
        protected override bool BeforeUpdate()
        {
            if (String.IsNullOrEmpty(U_PrpCode))
            {
                throw new UDOException("Please fill the U_OprPrpCode field.", "OperationProperty");
            }
            if (String.IsNullOrEmpty(U_PrpName))
            {
                throw new UDOException("Please fill the U_OprPrpName field.", "OperationProperty");
            }
            // Reads the property code currently saved for this Code, so it can be compared with
            // the value being written.
            string PropertyCode = CylaLia.Core.DI.Tools.ItemUtils.GetOldValueFromDataBase(Token, Code, "@CT_PF_OIOP", "U_PrpCode");
            // For example, if the stored code is "P1" and the new code is "P2", the update throws
            // when "P1" is still in use. If the code is unchanged, no usage query runs.
            if (!U_PrpCode.Equals(PropertyCode) && !CanDelete(PropertyCode))
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_OGroup_CodeChanged"), UDOCode);
            return base.BeforeUpdate();
        }


        [Log("Extreeme")]
        public override Boolean CanDelete()
        {
            // Checks the current U_PrpCode in memory, which can differ from the value saved in the
            // database.
            CTRecordset recordset = new BaseTechnologyQueries().IsOperationPropertyUsed(Token,
                                                                                                 U_PrpCode);
            try
            {
                if (recordset.RecordCount > 0)
                {
                    _Error = CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_Prop_DELMsg");
                    return false;
                }
                return true;
            }
            finally
            {
                // The finally block releases the recordset whether the method returns true,
                // returns false or throws.
                recordset.CleanMemory();
            }
        }

        /// <summary>
        /// Runs the same usage check for any given code. BeforeUpdate calls it with the stored
        /// code, and when that code is in use it also sets _Error.
        /// </summary>
        [Log("Extreeme")]
        public Boolean CanDelete(string cod)
        {
            CTRecordset recordset = new BaseTechnologyQueries().IsOperationPropertyUsed(Token,
                                                                                                 cod);
            try
            {
                if (recordset.RecordCount > 0)
                {
                    _Error = CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_Prop_DELMsg");
                    return false;
                }
                return true;
            }
            finally
            {
                recordset.CleanMemory();
            }
        }

        /// <summary>
        /// Delegates to CodeGenerator for this table, using the current Token.
        /// </summary>
        private string GenerateCode()
        {
            return new CodeGenerator(TableName).GenerateCode(Token);
        }
    }
}
