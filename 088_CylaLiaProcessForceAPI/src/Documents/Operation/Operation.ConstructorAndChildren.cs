/*
 * Manages an operation record's fields and its three child collections, blocks deleting a resource
 * row that other lines still depend on, and checks whether an operation can be deleted. The
 * constructor maps child table codes to child names and registers one child object under each name
 * in Childs. The typed child properties read and replace the current child through those same
 * names, so the keys must stay in step. DimensionsParams is filled here only from Init. Both
 * delete paths depend on queries or lookups over child lines, and either set an error message or
 * throw.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using PostSharp.Patterns.Diagnostics;

using CylaLia.ProcessForce.API.Configuration;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries.TechnologyQueries;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Documents.DistributionRules;

namespace CylaLia.ProcessForce.API.Documents.Operation
{
    using CylaLia.Core.DI.Attributes;
    internal partial class Operation : UDOBean, IOperation
    {
        /// <summary>
        /// Backing delegate for the U_ForceExecOrder event; the only code here that invokes it is
        /// the U_ForceExecOrder setter.
        /// </summary>
        private EventHandler forceExecOrderChangedHandlers;
        private string _code = String.Empty;
        private string _name = String.Empty;
        private string _canceled = String.Empty;
        private string _object = String.Empty;
        private string _transfered = String.Empty;
        /// <summary>
        /// The date fields default to today at midnight and the time fields to the current moment,
        /// both taken when the object is built.
        /// </summary>
        private DateTime _createDate = DateTime.Today;
        private DateTime _createTime = DateTime.Now;
        private DateTime _updateDate = DateTime.Today;
        private DateTime _updateTime = DateTime.Now;
        private string _dataSource = String.Empty;
        private string _u_OprCode = String.Empty;
        private string _u_OprName = String.Empty;
        private string _u_Remarks = String.Empty;
        private YesNoType _u_ignoreYield = YesNoType.No;
        private YesNoType _u_qcActive = YesNoType.No;
        private YesNoType _u_rounding = YesNoType.No;
        private string _u_TestProtocolNo = String.Empty;

        public event EventHandler U_ForceExecOrderChanged
        {
            add => forceExecOrderChangedHandlers += value;
            remove => forceExecOrderChangedHandlers -= value;
        }
        private YesNoType _u_ForceExecOrder = YesNoType.No;

        /// <summary>
        /// 
        /// <para>
        /// Valid values:
        /// <para>Yes</para>
        /// <para>No</para>
        /// </para>
        /// </summary>
        [CylaLia.Core.DI.Attributes.EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, (int)YesNoType.No)]
        public YesNoType U_ForceExecOrder
        {
            get => _u_ForceExecOrder;
            set
            {
                // The value is stored before handlers run, so they see the new value. No
                // comparison with the old value is made, so assigning the same value again still
                // raises the event.
                this._u_ForceExecOrder = value;
                // Handlers fire only when at least one is attached and RaiseEvents is on.
                if (forceExecOrderChangedHandlers != null && RaiseEvents)
                {
                    forceExecOrderChangedHandlers(this, EventArgs.Empty);
                }
            }
        }

        public Dictionary<string, IDimensions> DimensionsParams => dimensionsParams;

        #region MyRegion
        public IOperationProperties OperationProperties
        {
            // The getter uses 'as', so it yields null if the current child does not implement the
            // interface. The setter's hard cast throws if the value is not a ChildBeans.
            get => Childs["Parameters"].CurrentChild as IOperationProperties;
            set => Childs["Parameters"].CurrentChild = (ChildBeans)value;
        }

        public IOperationResourceProperties OperationResourceProperties
        {
            get => Childs["ResProp"].CurrentChild as IOperationResourceProperties;
            set => Childs["ResProp"].CurrentChild = (ChildBeans)value;
        }
        public IOperationResources OperationResources
        {
            get => Childs["Resources"].CurrentChild as IOperationResources;
            set => Childs["Resources"].CurrentChild = (ChildBeans)value;
        }
        #endregion

        public Operation() : base()
        {
            // ChildDictionary maps each child table code to the key used in Childs. For example,
            // "CT_PF_OPR2" leads to "Resources".
            this.Childs = new Dictionary<string, ChildBeans>();
            this.ChildDictionary = new Dictionary<string, string>();
            this.ChildDictionary.Add("CT_PF_OPR1", "Parameters");
            this.ChildDictionary.Add("CT_PF_OPR2", "Resources");
            this.ChildDictionary.Add("CT_PF_OPR3", "ResProp");
            this.UDOCode = "CT_PF_Operation";
            this.TableName = "CT_PF_OOPR";
            List_DynamicFields = new Dictionary<string, string>();
            // Each child is created with this operation as its parent, then registered under the
            // key that the typed properties use.
            OperationProperties childProperties = new OperationProperties(true, this);
            OperationResourceProperties childResProp = new OperationResourceProperties(true, this);
            OperationResources childResources = new OperationResources(true, this);

            this.Childs.Add("Parameters", childProperties);
            this.Childs.Add("ResProp", childResProp);
            this.Childs.Add("Resources", childResources);
            // Every row deletion on this object now passes through Operation_BeforeDeleteRow.
            BeforeDeleteRow += Operation_BeforeDeleteRow;
        }

        private void AddDimensionsParams()
        {
            // Reads the dimension settings for the company tied to Token, then sets the matrix
            // column and chooser codes on entries 1 to 5. Entry 5 gets a chooser code that follows
            // a different pattern from entries 1 to 4.
            IDimensions dimension = CompanySettingsManager.GetSettings<DimmensionsCompanySettings>(Token).Dimensions;
            dimension.DimensionsList[1].MatrixColumnCFLCode = "CFL_Dim1";
            dimension.DimensionsList[1].MatrixColumnCode = "Dim1";

            dimension.DimensionsList[2].MatrixColumnCFLCode = "CFL_Dim2";
            dimension.DimensionsList[2].MatrixColumnCode = "Dim2";

            dimension.DimensionsList[3].MatrixColumnCFLCode = "CFL_Dim3";
            dimension.DimensionsList[3].MatrixColumnCode = "Dim3";

            dimension.DimensionsList[4].MatrixColumnCFLCode = "CFL_Dim4";
            dimension.DimensionsList[4].MatrixColumnCode = "Dim4";

            dimension.DimensionsList[5].MatrixColumnCode = "Dim5";
            dimension.DimensionsList[5].MatrixColumnCFLCode = "CFLOcrCodeI5";

            dimension.UDSColumn.MatrixColumnUDSUID = "OcrCodeIDS";
            dimension.UDSColumn.MatrixColumnCFLCode = "CFLOcrCodeI";
            // Only "Resources" is registered, so a DimensionsParams lookup for any other child
            // name finds no entry.
            this.dimensionsParams = new Dictionary<string, IDimensions>()
{
{ "Resources", dimension }

};
        }

        public override void Init()
        {
            base.Init();
            // The dimension settings are loaded after the base initialization has run.
            AddDimensionsParams();
        }
        private void Operation_BeforeDeleteRow(UdoEventArguments e, out bool canel)
        {
            // The cancel flag is always false. A blocked delete is signalled by throwing instead.
            canel = false;
            switch (e.ObjectName)
            {
                case "Resources":

                    // Positions the child on the row being deleted, so that U_RscType and
                    // U_RscCode read that row's values.
                    OperationResources.SetCurrentLine(e.RowNumber);
                    if (OperationResources.U_RscType == ResourceType.Machine && !string.IsNullOrEmpty(OperationResources.U_RscCode))
                    {
                        string rscode = OperationResources.U_RscCode;
                        // Counts the resource lines whose U_MachineCode equals this machine's
                        // code. Any match means a tool line is tied to the machine, so the delete
                        // is refused.
                        if (OperationResources.Count(p => p.U_MachineCode == rscode) > 0)
                        {
                            throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResourceRelatedTool"), nameof(Operation));
                        }
                        // Repositions the child on the deleted row after the count, so the call
                        // below reads that row's codes even if the enumeration moved the current
                        // line.
                        OperationResources.SetCurrentLine(e.RowNumber);
                    }
                    // This runs for every resource row that is deleted, not only machine rows, and
                    // removes the properties linked to the row's resource code and
                    // operation-resource code.
                    RemoveResourceProperty(this.OperationResources.U_RscCode, this.OperationResources.U_OprRscCode);
                    break;

                default:
                    break;
            }
        }

        [Log]
        public override bool CanDelete()
        {
            // If the query returns any row, the operation is treated as in use: _Error receives
            // the translated message and the delete is refused.
            CTRecordset resultRecord = new BaseTechnologyQueries().IsOperationUsed(Token, U_OprCode);
            if (resultRecord.RecordCount > 0)
            {
                _Error = Translation.GetTranslatedMessage("CT_PF_opr_DELMsg");
                return false;
            }
            return true;
        }

        [Log]
        public bool CanDelete(string oprcode)
        {
            CTRecordset resultRecord = new BaseTechnologyQueries().IsOperationUsed(Token, oprcode);
            if (resultRecord.RecordCount > 0)
            {
                _Error = Translation.GetTranslatedMessage("CT_PF_opr_DELMsg");
                return false;
            }
            return true;
        }
    }
}
