/*
 * Maps a master-data record that ties a resource code to a cost category and holds two child row
 * sets, cost rows and overhead cost rows. Changing the resource code clears the cost rows and
 * rebuilds them with one row for each of four fixed cost types. Before an add or an update, both
 * codes are checked, a padded sort key is built from them and every cost row is recalculated. An
 * add also generates the code used for both Code and Name. Recalculation also runs before the
 * record is loaded into a form.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Tools;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    internal partial class ResourceCosting : UDOBean, IResourceCosting
    {
        /// <summary>
        /// Handlers are kept in aghd and run from the U_Sorting setter.
        /// </summary>
        public event EventHandler U_SortingChanged
        {
            add
            {
                aghd += value;
            }
            remove
            {
                aghd -= value;
            }
        }

        private string _code = string.Empty;
        private string _name = string.Empty;
        private string _canceled = string.Empty;
        private string _object = string.Empty;
        private string _transfered = string.Empty;
        private DateTime _createDate = DateTime.Today;
        private DateTime _createTime = DateTime.MinValue;
        private DateTime _updateDate = DateTime.Today;
        private DateTime _updateTime = DateTime.MinValue;
        private string _dataSource = string.Empty;
        private string _u_PFVersion = string.Empty;
        private string _u_PFDBVersion = string.Empty;
        private string _u_RscCode = string.Empty;
        private string _u_CostCategoryCode = string.Empty;
        private string _u_Sorting = string.Empty;

        public string U_Sorting
        {
            get
            {
                return _u_Sorting;
            }
            set
            {
                // The event fires only when the value really changes, RaiseEvents is on and at
                // least one handler is attached. Setting the same key again stays silent.
                if (_u_Sorting != value)
                {
                    _u_Sorting = value;
                    if (aghd != null && RaiseEvents)
                    {
                        aghd.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }

        public IResourceCostingCosts Costs
        {
            get
            {
                // The keys "RctCstMtx" and "RctOvrMtx" must match the keys registered in the
                // constructor, or the lookup fails.
                return Childs["RctCstMtx"].CurrentChild as IResourceCostingCosts;
            }
            set
            {
                Childs["RctCstMtx"].CurrentChild = value;
            }
        }

        public IResourceCostingOverheadCosts OverheadCosts
        {
            get
            {
                return Childs["RctOvrMtx"].CurrentChild as IResourceCostingOverheadCosts;
            }
            set
            {
                Childs["RctOvrMtx"].CurrentChild = value;
            }
        }

        public ResourceCosting() : base()
        {
            DocumentType = UDOTypes.MasterData;

            List_DynamicFields = new Dictionary<string, string>();
            List_DynamicFields.Add("DS_RscName", "ORCTRscNm");
            List_DynamicFields.Add("DS_ResourceTableCode", "ORCTRscTC");
            List_DynamicFields.Add("DS_CostCategoryTableCode", "ORCTCctTC");

            // The keys added here are the same ones that ChildDictionary maps the child table
            // names to, and that Costs and OverheadCosts read.
            Childs = new Dictionary<string, ChildBeans>();
            Childs.Add("RctCstMtx", new ResourceCostingCosts(true, this));
            Childs.Add("RctOvrMtx", new ResourceCostingOverheadCosts(true, this));

            ChildDictionary = new Dictionary<string, string>();
            ChildDictionary.Add("CT_PF_RCT1", "RctCstMtx");
            ChildDictionary.Add("CT_PF_RCT2", "RctOvrMtx");

            UDOCode = "CT_PF_RscCost";
            TableName = "CT_PF_ORCT";

            // With this subscription, setting a new resource code resets the cost rows through
            // ResourceCosting_U_RscCodeChanged.
            U_RscCodeChanged += new EventHandler(ResourceCosting_U_RscCodeChanged);
        }

        public string DS_RscName
        {
            get
            {
                // Each read runs a fresh query keyed on the current U_RscCode; nothing is cached,
                // so the result follows the latest code.
                return QueryManager.ExecuteSimpleQuery<String>(Token, "@CT_PF_ORSC", "U_RscName", "U_RscCode", U_RscCode);
            }
        }

        public string DS_ResourceTableCode
        {
            get
            {
                return QueryManager.ExecuteSimpleQuery<String>(Token, "@CT_PF_ORSC", "Code", "U_RscCode", U_RscCode);
            }
        }

        public string DS_CostCategoryTableCode
        {
            get
            {
                return QueryManager.ExecuteSimpleQuery<String>(Token, "@CT_PF_OCCT", "Code", "U_CostCode", U_CostCategoryCode);
            }
        }

        private void ResourceCosting_U_RscCodeChanged(object sender, EventArgs e)
        {
            // Rows are deleted from the last index down, so the positions still to be deleted do
            // not shift.
            for (int i = Costs.Count - 1; i >= 0; i--)
            {
                Costs.DelRowAtPos(i);
            }
            // Every new resource starts with exactly four cost rows in this order: QT, ST, RT, TT.
            foreach (string costType in new string[] { "QT", "ST", "RT", "TT" })
            {
                Costs.SetCurrentLine(Costs.Count - 1);
                Costs.U_CostType = costType;
                // If any row fails to add, an exception is thrown and the rows added before it
                // remain.
                if (Costs.Add() != 1)
                {
                    throw new Exception(string.Format("The '{0}' cost type could not be added.", costType));
                }
            }
        }

        protected override bool BeforeAdd()
        {
            // Both codes are checked first because SetSortingValue reads their lengths.
            if (string.IsNullOrEmpty(U_RscCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_RscCost_UDO_ResourceCodeCannotBeEmpty"), UDOCode);
            }
            if (string.IsNullOrEmpty(U_CostCategoryCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_RscCost_UDO_CostCategoryCodeIsNotDefined"), UDOCode);
            }
            SetSortingValue();
            for (int i = 0; i < Costs.Count; i++)
            {
                CalculateCostsRow(i);
            }
            // After the recalculation loop, the current line is left on the last cost row.
            Costs.SetCurrentLine(Costs.Count - 1);
            var generatedCode = new CodeGenerator("CT_PF_ORCT").GenerateCode(Token);
            // An empty generated code stops the add. Otherwise Code and Name are set to the same
            // value.
            if (string.IsNullOrEmpty(generatedCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), UDOCode);
            }
            Code = Name = generatedCode;
            return base.BeforeAdd();
        }

        protected override bool BeforeUpdate()
        {
            if (string.IsNullOrEmpty(U_RscCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_RscCost_UDO_ResourceCodeCannotBeEmpty"), UDOCode);
            }
            if (string.IsNullOrEmpty(U_CostCategoryCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_RscCost_UDO_CostCategoryCodeIsNotDefined"), UDOCode);
            }
            SetSortingValue();
            for (int i = 0; i < Costs.Count; i++)
            {
                CalculateCostsRow(i);
            }
            Costs.SetCurrentLine(Costs.Count - 1);
            return base.BeforeUpdate();
        }

        /// <summary>
        /// The key is the resource code padded with spaces to 20 characters, followed by the
        /// category code padded to 3. For example, "R1" and "AB" give "R1", then 18 spaces, then
        /// "AB ", for 23 characters in all. The resource code may be at most 20 characters and the
        /// category code at most 3, because a negative count makes the String constructor throw.
        /// </summary>
        private void SetSortingValue()
        {
            var u_RscCode = String.Format("{0}{1}", U_RscCode, new String(' ', 20 - U_RscCode.Length));
            var u_CostCategoryCode = String.Format("{0}{1}", U_CostCategoryCode, new String(' ', 3 - U_CostCategoryCode.Length));
            U_Sorting = String.Format("{0}{1}", u_RscCode, u_CostCategoryCode);
        }

        public override void BeforeLoadToForm(Form frm)
        {
            // The cost rows are recalculated so the form shows up-to-date values, and the current
            // line is then left on the last row.
            for (int i = 0; i < Costs.Count; i++)
            {
                CalculateCostsRow(i);
            }
            Costs.SetCurrentLine(Costs.Count - 1);
        }

    }
}
