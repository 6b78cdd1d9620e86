/*
 * Holds a bulk change scenario record stored in the CT_PF_OBCS table, with ten child line tables
 * registered under their table names. The constructor fills two lookups under the same keys:
 * ChildDictionary maps each child table name to itself, and Childs maps it to the child bean
 * object. The typed accessors further down read from these by key. Before an add or update, the
 * record deletes child lines according to U_ChangeScope and the per-line selection flag, then
 * hands control to the base hook. Header values are read and written through FieldDictionary by
 * column name, and the two user-name properties look the user up in OUSR on every read.
 */
using CylaLia.Core;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;
using System;
using System.Collections.Generic;


namespace CylaLia.ProcessForce.API.Documents.BulkChangeScenario
{
    /// <summary>
    /// Scenario header bean; all field values live in FieldDictionary and all line data in the
    /// Childs beans.
    /// </summary>
    class BulkChangeScenario : UDOBean, IBulkChangeScenario
    {
        public BulkChangeScenario()
        {
            #region Config
            // Childs and ChildDictionary are created fresh here, so every key added below is the
            // first of its kind; a repeated key would make Add throw.
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            ChildDictionary.Add("CT_PF_BCS1", "CT_PF_BCS1");
            ChildDictionary.Add("CT_PF_BCS2", "CT_PF_BCS2");
            ChildDictionary.Add("CT_PF_BCS3", "CT_PF_BCS3");
            ChildDictionary.Add("CT_PF_BCS4", "CT_PF_BCS4");
            ChildDictionary.Add("CT_PF_BCS5", "CT_PF_BCS5");
            ChildDictionary.Add("CT_PF_BCS11", "CT_PF_BCS11");
            ChildDictionary.Add("CT_PF_BCS12", "CT_PF_BCS12");
            ChildDictionary.Add("CT_PF_BCS13", "CT_PF_BCS13");
            ChildDictionary.Add("CT_PF_BCS14", "CT_PF_BCS14");
            ChildDictionary.Add("CT_PF_BCS15", "CT_PF_BCS15");
            // UDOCode names the object and TableName the header table; both are set before the
            // child beans are built, which receive this instance.
            UDOCode = "CT_PF_BCScenario";
            TableName = "CT_PF_OBCS";
            List_DynamicFields = new Dictionary<string, string>();

            // Each child bean is given this instance as its parent.
            BulkChangeBOMs bcBOMs = new BulkChangeBOMs(true, this);
            BulkChangeItems bcItems = new BulkChangeItems(true, this);
            BulkChangeRoutings bcRoutings = new BulkChangeRoutings(true, this);
            BulkChangeOperations bcOperations = new BulkChangeOperations(true, this);
            BulkChangeResources bcResources = new BulkChangeResources(true, this);
            BulkChangeScenarioFilterProperties bcFilterProperties = new BulkChangeScenarioFilterProperties(true, this);
            BulkChangeScenarioFilterProdProcRoutings bcFilterRoutings = new BulkChangeScenarioFilterProdProcRoutings(true, this);
            BulkChangeScenarioFilterProdProcOperations bcFilterOperations = new BulkChangeScenarioFilterProdProcOperations(true, this);
            BulkChangeScenarioFilterProdProcResources bcFilterResources = new BulkChangeScenarioFilterProdProcResources(true, this);
            BulkChangeScenarioFilterItems bcFilterItems = new BulkChangeScenarioFilterItems(true, this);
            
            NewMechanism = true;

            // These keys must match the ChildDictionary keys above and the literal keys used by
            // the accessor properties; a missing key makes the accessor throw
            // KeyNotFoundException.
            Childs.Add("CT_PF_BCS1", bcBOMs);
            Childs.Add("CT_PF_BCS2", bcItems);
            Childs.Add("CT_PF_BCS3", bcRoutings);
            Childs.Add("CT_PF_BCS4", bcOperations);
            Childs.Add("CT_PF_BCS5", bcResources);
            Childs.Add("CT_PF_BCS11", bcFilterProperties);
            Childs.Add("CT_PF_BCS12", bcFilterRoutings);
            Childs.Add("CT_PF_BCS13", bcFilterOperations);
            Childs.Add("CT_PF_BCS14", bcFilterResources);
            Childs.Add("CT_PF_BCS15", bcFilterItems);

            #endregion
        }

        /// <summary>
        /// Prunes child lines first, so the base add only sees lines that survive the scope and
        /// selection rules; the base result is returned unchanged.
        /// </summary>
        protected override bool BeforeAdd()
        {
            ClearNotSelectedChilds();
            return base.BeforeAdd();
        }

        /// <summary>
        /// Same pruning as on add, so an update also drops lines deselected since the last save.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            ClearNotSelectedChilds();
            return base.BeforeUpdate();
        }

        /// <summary>
        /// For the three scopes handled, the matching table keeps only its selected lines and the
        /// other two are emptied. For example, with scope Operation, every routing and resource
        /// line is deleted and only operation lines flagged No are removed. A scope value with no
        /// case leaves all three tables as they are. BOM and filter lines are never touched here.
        /// </summary>
        protected void ClearNotSelectedChilds()
        {
        
            switch (U_ChangeScope)
            {
                case BulkChangeScope.Routing:
                    ClearNotSelectedRoutings();
                    ClearAllChilds(Operations);
                    ClearAllChilds(Resources);
                    break;
                case BulkChangeScope.Operation:
                    ClearAllChilds(Routings);
                    ClearNotSelectedOperations();
                    ClearAllChilds(Resources);
                    break;
                case BulkChangeScope.Resource:
                    ClearAllChilds(Routings);
                    ClearAllChilds(Operations);
                    ClearNotSelectedResources();
                    break;
            }

            // Item lines are pruned whatever the scope is.
            ClearNotSelectedItems();
        }
        protected void ClearNotSelectedItems()
        {
            List<int> linesToDelete = new List<int>();

            for (int i = Items.Count - 1; i >= 0; i--)
            {
                // The selection flag is read after moving to line i, so each test refers to that
                // line.
                Items.SetCurrentLine(i);
                // Only an explicit No removes a line; any other flag value keeps it.
                if (Items.U_BCSelected == Enumerators.YesNoType.No)
                {
                    linesToDelete.Add(i);
                }
            }

            foreach (int pos in linesToDelete)
            {
                Items.DelRowAtPos(pos);
            }
        }
        /// <summary>
        /// Same descending collect-then-delete pattern as for items, applied to routing lines.
        /// </summary>
        protected void ClearNotSelectedRoutings()
        {
            List<int> linesToDelete = new List<int>();

            for (int i = Routings.Count - 1; i >= 0; i--)
            {
                Routings.SetCurrentLine(i);
                if (Routings.U_BCSelected == Enumerators.YesNoType.No)
                {
                    linesToDelete.Add(i);
                }
            }

            foreach (int pos in linesToDelete)
            {
                Routings.DelRowAtPos(pos);
            }
        }
        /// <summary>
        /// Same descending collect-then-delete pattern, applied to operation lines.
        /// </summary>
        protected void ClearNotSelectedOperations()
        {
            List<int> linesToDelete = new List<int>();

            for (int i = Operations.Count - 1; i >= 0; i--)
            {
                Operations.SetCurrentLine(i);
                if (Operations.U_BCSelected == Enumerators.YesNoType.No)
                {
                    linesToDelete.Add(i);
                }
            }

            foreach (int pos in linesToDelete)
            {
                Operations.DelRowAtPos(pos);
            }
        }
        /// <summary>
        /// Same descending collect-then-delete pattern, applied to resource lines.
        /// </summary>
        protected void ClearNotSelectedResources()
        {
            List<int> linesToDelete = new List<int>();

            for (int i = Resources.Count - 1; i >= 0; i--)
            {
                Resources.SetCurrentLine(i);
                if (Resources.U_BCSelected == Enumerators.YesNoType.No)
                {
                    linesToDelete.Add(i);
                }
            }

            foreach (int pos in linesToDelete)
            {
                Resources.DelRowAtPos(pos);
            }
        }

        /// <summary>
        /// The parameter is named Childs and hides the class field of that name, so every use
        /// inside this method refers to the table passed in. Deleting from the last position down
        /// means each index is still valid when it is reached. Count is read once at the start.
        /// </summary>
        protected void ClearAllChilds(IUDOChildBean Childs)
        {
            //We need to do reverse iteration to be able to remove all lines
            for (int i = Childs.Count - 1; i >= 0; i--)
            {
                Childs.DelRowAtPos(i);
            }
        }

        /// <summary>
        /// Each header property reads or writes the FieldDictionary entry whose key is the column
        /// name; the key must exist or the access throws.
        /// </summary>
        public string Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
        public string Name { get { return FieldDictionary["Name"].Value; } set { FieldDictionary["Name"].Value = value; } }
        public int UserSign { get { return FieldDictionary["UserSign"].Value; } set { FieldDictionary["UserSign"].Value = value; } }
        public DateTime UpdateDate { get { return FieldDictionary["UpdateDate"].Value; } set { FieldDictionary["UpdateDate"].Value = value; } }
        /// <summary>
        /// CreateDate and U_LastExecutedBy share this line; U_LastExecutedBy holds the internal
        /// user number used by DS_LastExecutedByUserName.
        /// </summary>
        public DateTime CreateDate { get { return FieldDictionary["CreateDate"].Value; } set { FieldDictionary["CreateDate"].Value = value; } }        public int U_LastExecutedBy { get { return FieldDictionary["U_LastExecutedBy"].Value; } set { FieldDictionary["U_LastExecutedBy"].Value = value; } }
        public DateTime U_LastExecutedDate { get { return FieldDictionary["U_LastExecutedDate"].Value; } set { FieldDictionary["U_LastExecutedDate"].Value = value; } }
        /// <summary>
        /// This value selects which branch ClearNotSelectedChilds takes before an add or update.
        /// </summary>
        public BulkChangeScope U_ChangeScope { get { return FieldDictionary["U_ChangeScope"].Value; } set { FieldDictionary["U_ChangeScope"].Value = value; } }
        public BulkChangeScenarioStatus U_Status { get { return FieldDictionary["U_Status"].Value; } set { FieldDictionary["U_Status"].Value = value; } }
        public string U_FItemCodeFrom { get { return FieldDictionary["U_FItemCodeFrom"].Value; } set { FieldDictionary["U_FItemCodeFrom"].Value = value; } }
        public string U_FItemCodeTo { get { return FieldDictionary["U_FItemCodeTo"].Value; } set { FieldDictionary["U_FItemCodeTo"].Value = value; } }
        public string U_FItmsGrpCod { get { return FieldDictionary["U_FItmsGrpCod"].Value; } set { FieldDictionary["U_FItmsGrpCod"].Value = value; } }
        public BulkChangeRevisionStatus U_FRevStatus { get { return FieldDictionary["U_FRevStatus"].Value; } set { FieldDictionary["U_FRevStatus"].Value = value; } }
        public BulkChangeYesNoType U_FRevDefault { get { return FieldDictionary["U_FRevDefault"].Value; } set { FieldDictionary["U_FRevDefault"].Value = value; } }
        public BulkChangeYesNoType U_FRevMrpDefault { get { return FieldDictionary["U_FRevMrpDefault"].Value; } set { FieldDictionary["U_FRevMrpDefault"].Value = value; } }
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_FIgnoreProperties { get { return FieldDictionary["U_FIgnoreProperties"].Value; } set { FieldDictionary["U_FIgnoreProperties"].Value = value; } }
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_FPropExactlyMatch { get { return FieldDictionary["U_FPropExactlyMatch"].Value; } set { FieldDictionary["U_FPropExactlyMatch"].Value = value; } }
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_FPropLinkAnd { get { return FieldDictionary["U_FPropLinkAnd"].Value; } set { FieldDictionary["U_FPropLinkAnd"].Value = value; } }
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_FTPPRtgAnd { get { return FieldDictionary["U_FTPPRtgAnd"].Value; } set { FieldDictionary["U_FTPPRtgAnd"].Value = value; } }
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_FTPPOprAnd { get { return FieldDictionary["U_FTPPOprAnd"].Value; } set { FieldDictionary["U_FTPPOprAnd"].Value = value; } }
        public BulkChangeRevisionStatus U_FTItmRevStatus { get { return FieldDictionary["U_FTItmRevStatus"].Value; } set { FieldDictionary["U_FTItmRevStatus"].Value = value; } }
        public BulkChangeRevisionStatus U_FTCpRevStatus { get { return FieldDictionary["U_FTCpRevStatus"].Value; } set { FieldDictionary["U_FTCpRevStatus"].Value = value; } }
        public BulkChangeRevisionStatus U_FTScRevStatus { get { return FieldDictionary["U_FTScRevStatus"].Value; } set { FieldDictionary["U_FTScRevStatus"].Value = value; } }
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_FTItemsAnd { get { return FieldDictionary["U_FTItemsAnd"].Value; } set { FieldDictionary["U_FTItemsAnd"].Value = value; } }
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_FTCoproductsAnd { get { return FieldDictionary["U_FTCoproductsAnd"].Value; } set { FieldDictionary["U_FTCoproductsAnd"].Value = value; } }
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_FTItemsProdProcesAnd { get { return FieldDictionary["U_FTItemsProdProcesAnd"].Value; } set { FieldDictionary["U_FTItemsProdProcesAnd"].Value = value; } }
        public string U_Result { get { return FieldDictionary["U_Result"].Value; } set { FieldDictionary["U_Result"].Value = value; } }
        public string U_ResultSign { get { return FieldDictionary["U_ResultSign"].Value; } set { FieldDictionary["U_ResultSign"].Value = value; } }
        /// <summary>
        /// Child accessors return the CurrentChild of the bean stored under the given key, cast
        /// with as, so a bean of another type yields null instead of an exception.
        /// </summary>
        public IBulkChangeScenarioFilterItems FilterItems { get { return Childs["CT_PF_BCS15"].CurrentChild as IBulkChangeScenarioFilterItems; } }
        public IBulkChangeScenarioFilterProperties FilterProperties { get { return Childs["CT_PF_BCS11"].CurrentChild as IBulkChangeScenarioFilterProperties; } }
        public IBulkChangeScenarioFilterProdProcRoutings FilterRoutings { get { return Childs["CT_PF_BCS12"].CurrentChild as IBulkChangeScenarioFilterProdProcRoutings; } }
        public IBulkChangeScenarioFilterProdProcOperations FilterOperations { get { return Childs["CT_PF_BCS13"].CurrentChild as IBulkChangeScenarioFilterProdProcOperations; } }
        public IBulkChangeScenarioFilterProdProcResources FilterResources { get { return Childs["CT_PF_BCS14"].CurrentChild as IBulkChangeScenarioFilterProdProcResources; } }
        public IBulkChangeBOMs BOMs { get { return Childs["CT_PF_BCS1"].CurrentChild as IBulkChangeBOMs; } }
        /// <summary>
        /// Items, Routings, Operations and Resources are re-read through these accessors on each
        /// use by the pruning methods.
        /// </summary>
        public IBulkChangeItems Items { get { return Childs["CT_PF_BCS2"].CurrentChild as IBulkChangeItems; } }
        public IBulkChangeRoutings Routings { get { return Childs["CT_PF_BCS3"].CurrentChild as IBulkChangeRoutings; } }
        public IBulkChangeOperations Operations { get { return Childs["CT_PF_BCS4"].CurrentChild as IBulkChangeOperations; } }
        public IBulkChangeResources Resources { get { return Childs["CT_PF_BCS5"].CurrentChild as IBulkChangeResources; } }
        public string DS_CreatedByUserName
        {
            get
            {
                // A user number of zero or below gives an empty string and skips the query.
                if(UserSign <= 0)
                {
                    return string.Empty;
                }
                // Looks up U_NAME in OUSR for the row whose INTERNAL_K equals UserSign; the query
                // runs on every read, as no result is kept.
                return QueryManager.ExecuteSimpleQuery<string>(Token, "OUSR", "U_NAME", "INTERNAL_K", UserSign);
            }
        }
        public string DS_LastExecutedByUserName
        {
            get
            {
                // Same guard as for the creator: zero or negative means no executing user is
                // recorded.
                if (U_LastExecutedBy <= 0)
                {
                    return string.Empty;
                }
                // Same OUSR lookup keyed by U_LastExecutedBy, also run again on each read.
                return QueryManager.ExecuteSimpleQuery<string>(Token, "OUSR", "U_NAME", "INTERNAL_K", U_LastExecutedBy);
            }
        }
    }
}
