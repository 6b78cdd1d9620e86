/*
 * Defines the master-data document stored in table CT_PF_ORAC, with one child collection of
 * accounts kept under the key racActMtx and fed from table CT_PF_RAC1. The constructor registers
 * the document type, table and child. Init then reads the child table's user field definitions
 * into ColumnPosition. Before an add or update, the code and name checks run and the accounts
 * child is cut down to its first row. accountTitles pairs translated labels with short field keys.
 */
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
    partial class ResourcesAccounting : UDOBean, IResourcesAccounting
    {
        /// <summary>
        /// Filled by GetColumnPositions with each field alias and its position; created on first
        /// access through ColumnPosition.
        /// </summary>
        private Dictionary<string, int> _columnPosition;
        private System.EventHandler codeChangedHandler;
        private System.EventHandler nameChangedHandler;
        private System.EventHandler docEntryChangedHandler;
        private System.EventHandler canceledChanged;
        private System.EventHandler objectChanged;
        private System.EventHandler logInstChanged;
        private System.EventHandler userSignChanged;
        private System.EventHandler transferedChanged;
        private System.EventHandler createDateChanged;
        private System.EventHandler createTimeChangedHandler;
        private System.EventHandler updateDateChanged;
        private System.EventHandler updateTimeChanged;
        private System.EventHandler dataSourceChanged;
        private System.EventHandler pfVersionChanged;
        private System.EventHandler ChangeHandler15;

        /// <summary>
        /// Accounts
        /// </summary>
        public IResourcesAccountingAccounts Accounts
        {
            get
            {
                // The key must match the one registered in the constructor; the as-cast yields
                // null if the stored child is not an IResourcesAccountingAccounts.
                return this.Childs["racActMtx"].CurrentChild as IResourcesAccountingAccounts;
            }
            set
            {
                this.Childs["racActMtx"].CurrentChild = value;
            }
        }
        public Dictionary<string, int> ColumnPosition
        {
            get
            {
                // Lazy creation lets GetColumnPositions add entries on the first Init without a
                // separate setup step.
                if (_columnPosition == null)
                {
                    _columnPosition = new Dictionary<string, int>();
                }

                return _columnPosition;
            }
        }

        /// <summary>
        /// Keys are translated texts, so they depend on the language active when the object is
        /// built. If two labels translate to the same text, the collection initializer's Add throws
        /// ArgumentException during construction.
        /// </summary>
        private Dictionary<string, string> accountTitles = new Dictionary<string, string>()
        {
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_QueueTimeAccount"),"QueueTA" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_QueueTimeFixedOverheadAccount"),"QueueTFOA" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_QueueTimeVariableOverheadAccount"),"QueueTVOA" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_QueueTimeVarianceAccount"),"QueueTVA" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_QueueTimeFixedOverheadVarianceAccount"),"QueueTFOVA" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_QueueTimeVariableOverheadVarianceAccount"),"QueueTVOVA" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_SetupTimeAccount"),"SetupTA" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_SetupTimeFixedOverheadAccount"),"SetupTFOA" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_SetupTimeVariableOverheadAccount"),"SetupTVOA" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_SetupTimeVarianceAccount"),"SetupTVA" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_SetupTimeFixedOverheadVarianceAccount"),"SetupTFOVA" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_SetupTimeVariableOverheadVarianceAccount"),"SetupTVOVA" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_RunTimeAccount"),"RunTA" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_RunTimeFixedOverheadAccount"),"RunTFOA" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_RunTimeVariableOverheadAccount"),"RunTVOA" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_RunTimeVarianceAccount"),"RunTVA" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_RunTimeFixedOverheadVarianceAccount"),"RunTFOVA" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_RunTimeVariableOverheadVarianceAccount"),"RunTVOVA" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_StockTimeAccount"),"StockTA" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_StockTimeFixedOverheadAccount"),"StockTFOA" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_StockTimeVariableOverheadAccount"),"StockTVOA" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_StockTimeVarianceAccount"),"StockTVA" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_StockTimeFixedOverheadVarianceAccount"),"StockTFOVA" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_StockTimeVariableOverheadVarianceAccount"),"StockTVOVA" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_WIPAccountAccount"),"WIP" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_WIPOffsetPLAccount"),"WipOffPlAc" },
            { Translation.GetTranslatedMessage("CT_PF_RscAcct_ResourceOffsetPLAccount"),"ResOffPlAc" },
        };

        private string _code = string.Empty;
        private string _name = string.Empty;
        private string _canceled = string.Empty;
        private string _object = string.Empty;
        private string _transfered = string.Empty;
        /// <summary>
        /// These initialisers run at construction, so a new bean's create and update stamps default
        /// to that moment. Today carries midnight as its time, while Now carries the clock time.
        /// </summary>
        private System.DateTime _createDate = System.DateTime.Today;
        private System.DateTime _createTime = System.DateTime.Now;
        private System.DateTime _updateDate = System.DateTime.Today;
        private System.DateTime _updateTime = System.DateTime.Now;
        private string _dataSource = string.Empty;
        private string _u_PFVersion = string.Empty;
        private string _u_PFDBVersion = string.Empty;
        private int _docEntry;
        private int _logInst;
        private int _userSign;
        
        

        /// <summary>
        /// Only wires up metadata and child collections; database-dependent setup is left to Init.
        /// </summary>
        public ResourcesAccounting()
        {
            // Define UDO type, code and name
            DocumentType = UDOTypes.MasterData;
            UDOCode = "CT_PF_ORAC";
            TableName = "CT_PF_ORAC";
            // Create dictionary for dynamic fields
            List_DynamicFields = new Dictionary<string, string>();
            // Define child tables
            Childs = new Dictionary<string, ChildBeans>();
            // racActMtx is the key that the Accounts property and the ChildDictionary mapping
            // below both rely on.
            Childs.Add("racActMtx", new ResourcesAccountingAccounts(true, this));
           
            // Mapping columns to child tables
            ChildDictionary = new Dictionary<string, string>();
            // Links the child table name CT_PF_RAC1 to the racActMtx child key, so that table's
            // columns are routed to the accounts child.
            ChildDictionary.Add("CT_PF_RAC1", "racActMtx");
           
            
        }

        [Log("extreeme")]
        public override void Init()
        {
            base.Init();

            // Runs after base initialisation. A second Init on the same instance would re-add the
            // same aliases, and Dictionary.Add throws on a duplicate key.
            GetColumnPositions();
        }

        private void GetColumnPositions()
        {
            using (CTRecordset rs = QueryManager.CreateRecordset(this.Token))
            {
                // Reads the user-field definitions of the '@'-prefixed child table. There is no
                // ORDER BY, so positions follow whatever row order the database returns.
                rs.DoQuery(
                    @"SELECT * FROM CUFD WHERE ""TableID"" = '@CT_PF_RAC1'");
                var columnPosition = this.ColumnPosition;
                // Numbering starts at 4. For example, aliases A, B and C returned in that order
                // map to 4, 5 and 6.
                var i = 4;
                while (!rs.EoF)
                {
                    // The value is dynamic, so the Add call binds at runtime; a value that is not
                    // a string fails at that point rather than at compile time.
                    dynamic fieldValue = rs.Fields.Item("AliasID").Value;
                    columnPosition.Add(fieldValue, i);
                    rs.MoveNext();
                    i++;
                }
            }
        }

        [Log("detailed")]
        protected override bool BeforeAdd()
        {
            ValidateCode();
            ValidateName();
            int _index;
            // Walks down from the last index to 1, deleting every row except index 0. For example,
            // Count 4 deletes rows 3, 2 and 1. Going backwards keeps the not-yet-visited indexes
            // from shifting, and with Count 0 or 1 the loop does nothing.
            for (_index = Accounts.Count - 1; _index >= 1; _index--)
            {
                // The current line is set before each deletion, and the deletion targets that same
                // index.
                Accounts.SetCurrentLine(_index);
                Accounts.DelRowAtPos(_index);
            }
            // Validation failures surface as exceptions thrown above, so this point is reached
            // only when both checks pass; the base result decides the outcome.
            return base.BeforeAdd();
        }

        private void ValidateCode()
        {
            // Null and empty codes are both rejected with a UDOException that carries the
            // translated message and the document's UDO code.
            if (string.IsNullOrEmpty(Code))
                throw new UDOException(Translation.GetTranslatedMessage("CF_PF_RscAcctCodeEmpty"),
                    "CT_PF_ORAC");
        }

        private void ValidateName()
        {
            if (string.IsNullOrEmpty(Name))
                throw new UDOException(Translation.GetTranslatedMessage("CF_PF_RscAcctNameEmpty"),
                    "CT_PF_ORAC");
        }

        [Log("detailed")]
        protected override bool BeforeUpdate()
        {
            // On update only the name is checked; unlike BeforeAdd, the code is not validated
            // here.
            ValidateName();
            int _index;
            // Same trimming as in BeforeAdd, so an updated record also keeps only its first
            // accounts row.
            for (_index = Accounts.Count - 1; _index >= 1; _index--)
            {
                Accounts.SetCurrentLine(_index);
                Accounts.DelRowAtPos(_index);
            }

            return base.BeforeUpdate();
        }
    }
}
