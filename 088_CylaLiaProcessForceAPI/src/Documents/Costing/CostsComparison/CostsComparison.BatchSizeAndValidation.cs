/*
 * Defines a costs-comparison master-data record for an item revision and cost category, with a
 * child list of example batch sizes. Property setters keep the record's fields, and a change to
 * the finished-goods batch size flag notifies subscribers. Two read-only properties query the
 * bill-of-materials table for the matching code and batch size each time they are read. Before an
 * add or update, the header codes and batch sizes are validated and a composite sorting key is
 * rebuilt. On add, a code is generated, and a default batch size line is created from the bill of
 * materials when the child list is effectively empty.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Costing.CostsComparison
    {
    internal partial class CostsComparison : UDOBean, ICostsComparison
        {
        #region Fields
        private string _code = string.Empty;
        private string _name = string.Empty;
        private string _canceled = string.Empty;
        private string _object = string.Empty;
        private string _transfered = string.Empty;
        /// <summary>
        /// Create and update dates start at today, while the matching time fields start at
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _createDate = DateTime.Today;
        private DateTime _createTime = DateTime.MinValue;
        private DateTime _updateDate = DateTime.Today;
        private DateTime _updateTime = DateTime.MinValue;
        private string _dataSource = string.Empty;
        private string _u_PFVersion = string.Empty;
        private string _u_PFDBVersion = string.Empty;
        private string _u_ItemCode = string.Empty;
        private string _u_RevisionCode = string.Empty;
        private string _u_CostCategoryCode = string.Empty;
        private string _u_RoutingCode = string.Empty;
        private string _u_Sorting = string.Empty;
        /// <summary>
        /// The finished-goods batch size flag starts as "N" rather than empty.
        /// </summary>
        private string _u_UseFGBatchSize = "N";
        #endregion Fields

        #region Properties

        /// <summary>
        /// Subscribers are stored in agib, which the U_UseFGBatchSize setter invokes.
        /// </summary>
        public event EventHandler U_UseFGBatchSizeChanged
            {
            add
                {
                agib += value;
                }
            remove
                {
                agib -= value;
                }
            }

        public string U_UseFGBatchSize
            {
            get
                {
                return _u_UseFGBatchSize;
                }
            set
                {
                // Assigning the current value again does nothing, and the event fires only when
                // agib has handlers and RaiseEvents is true.
                if (_u_UseFGBatchSize != value)
                    {
                    this._u_UseFGBatchSize = value;
                    if ((agib != null) && RaiseEvents)
                        agib(this, EventArgs.Empty);
                    }
                }
            }

        public IExampleBatchSizes ExampleBatchSizes
            {
            get
                {
                // The child bean registered under "CT_PF_CMP1" supplies its current child through
                // an `as` cast, so a child of another type reads as null.
                return Childs["CT_PF_CMP1"].CurrentChild as IExampleBatchSizes;
                }
            set
                {
                Childs["CT_PF_CMP1"].CurrentChild = value;
                }
            }

        public string DS_BillOfMaterialsCode
            {
            get
                {
                // Without both an item code and a revision, no query runs and an empty code is
                // returned.
                if (string.IsNullOrEmpty(U_ItemCode) || string.IsNullOrEmpty(U_RevisionCode))
                    {
                    return "";
                    }

                // Each read runs a fresh query on "@CT_PF_OBOM". The item and revision values are
                // passed in the same order as the where fields U_ItemCode and U_Revision, and the
                // first row's Code is returned.
                QueryManager _queryManager = new QueryManager();
                _queryManager.SimpleTableName = "@CT_PF_OBOM";
                _queryManager.SetSimpleResultFields("Code");
                _queryManager.SetSimpleWhereFields("U_ItemCode", "U_Revision");
                using (var rs = _queryManager.ExecuteSimpleParameters(this.Token, U_ItemCode, U_RevisionCode))
                    {
                    if (rs.RecordCount == 0)
                        {
                        return "";
                        }
                    return rs.Fields.Item("Code").Value;
                    }
                }
            }

        public double DS_DefaultBillOfMaterialsBatchSize
            {
            get
                {
                // The batch size falls back to 1 when item or revision is missing, and also when
                // no matching bill of materials row exists.
                if (string.IsNullOrEmpty(U_ItemCode) || string.IsNullOrEmpty(U_RevisionCode))
                    {
                    return 1;
                    }

                QueryManager _queryManager = new QueryManager();
                _queryManager.SimpleTableName = "@CT_PF_OBOM";
                _queryManager.SetSimpleResultFields("U_BatchSize");
                _queryManager.SetSimpleWhereFields("U_ItemCode", "U_Revision");
                using (var rs = _queryManager.ExecuteSimpleParameters(this.Token, U_ItemCode, U_RevisionCode))
                    {
                    if (rs.RecordCount == 0)
                        {
                        return 1;
                        }
                    // The first matching row's U_BatchSize is returned as stored, so a stored 0
                    // comes back as 0.
                    return rs.Fields.Item("U_BatchSize").Value;
                    }
                }
            }
        #endregion Properties

        #region Constructors

        public CostsComparison()
        {
            DocumentType = UDOTypes.MasterData;
            // These map the two computed DS_ properties to the names "BomCode" and "BatchSize".
            List_DynamicFields = new System.Collections.Generic.Dictionary<string, string>(1);
            List_DynamicFields.Add("DS_BillOfMaterialsCode", "BomCode");
            List_DynamicFields.Add("DS_DefaultBillOfMaterialsBatchSize", "BatchSize");
            Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>(1);
            // The child list is created with this record as its parent, and the key matches the
            // ChildDictionary entry added next.
            Childs.Add("CT_PF_CMP1", new ExampleBatchSizes(true, this));
            ChildDictionary = new System.Collections.Generic.Dictionary<string, string>(1);
            ChildDictionary.Add("CT_PF_CMP1", "CT_PF_CMP1");
            UDOCode = "CT_PF_CostsComp";
            TableName = "CT_PF_OCMP";
        }

        #endregion Constructors

        #region Methods
        protected override bool BeforeAdd()
            {
            try
                {
                // Validation runs first, so a missing code stops the add before a sorting key or a
                // new code is produced.
                Validate();
                // The sorting key joins the four codes with underscores. For example, item "A100",
                // revision "R1", category "STD" and an empty routing give "A100_R1_STD_".
                U_Sorting = string.Format("{0}_{1}_{2}_{3}", U_ItemCode, U_RevisionCode, U_CostCategoryCode, U_RoutingCode);
                var _codeGenerator =
                    new CylaLia.Core.DI.Tools.CodeGenerator("CT_PF_OCMP");
                string _generatedCode = _codeGenerator.GenerateCode(Token);
                // An empty generated code aborts the add before Code and Name are set.
                if (string.IsNullOrEmpty(_generatedCode))
                    {
                    throw new UDOException(
                        Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), UDOCode);
                    }
                Code = _generatedCode;
                Name = _generatedCode;
                // The list counts as empty when it has no lines, or only one line whose
                // description is blank.
                if ((ExampleBatchSizes.Count == 0) || ((ExampleBatchSizes.Count == 1) && string.IsNullOrEmpty(ExampleBatchSizes.U_Description)))
                    {
                    // A default line is added only when a bill of materials exists for this item
                    // and revision.
                    if (!string.IsNullOrEmpty(DS_BillOfMaterialsCode))
                        {
                        ExampleBatchSizes.SetCurrentLine(0);
                        // A stored batch size of 0 becomes 1, and a missing bill of materials row
                        // already yields 1.
                        ExampleBatchSizes.U_BatchSize = (this.DS_DefaultBillOfMaterialsBatchSize == 0 ? 1 : this.DS_DefaultBillOfMaterialsBatchSize);
                        ExampleBatchSizes.U_Description = Translation.GetTranslatedMessage("CostsComparisonDefaultBatchSizeValue");
                        ExampleBatchSizes.U_IsDefault = "Y";
                        ExampleBatchSizes.Add();
                        }
                    }
                return base.BeforeAdd();
                }
            catch
                {
                throw;
                }
            }

        protected override bool BeforeUpdate()
            {
            try
                {
                // Updates repeat the validation and rebuild the sorting key, but keep the existing
                // code and child lines unchanged.
                Validate();
                U_Sorting = string.Format("{0}_{1}_{2}_{3}", U_ItemCode, U_RevisionCode, U_CostCategoryCode, U_RoutingCode);
                return base.BeforeUpdate();
                }
            catch
                {
                throw;
                }
            }

        private void Validate()
            {
            if (string.IsNullOrEmpty(U_ItemCode))
                {
                throw new UDOException(Translation.GetTranslatedMessage("CostsComparisonItemCodeCannotBeEmptyError"), UDOCode);
                }
            if (string.IsNullOrEmpty(U_RevisionCode))
                {
                throw new UDOException(Translation.GetTranslatedMessage("CostsComparisonRevisionCodeCannotBeEmptyError"), UDOCode);
                }
            if (string.IsNullOrEmpty(U_CostCategoryCode))
                {
                throw new UDOException(Translation.GetTranslatedMessage("CostsComparisonCostCategoryCodeCannotBeEmptyError"), UDOCode);
                }
            for (int i = 0, cnt = ExampleBatchSizes.Count; i < cnt - 1; i++)
                {
                ExampleBatchSizes.SetCurrentLine(i);
                if (ExampleBatchSizes.U_BatchSize <= 0)
                    {
                    throw new UDOException(Translation.GetTranslatedMessage("CostsComparisonInvalidBatchSizeError", i + 1, ExampleBatchSizes.U_BatchSize), UDOCode);
                    }
                }
            }
        #endregion Methods
        }
    }
