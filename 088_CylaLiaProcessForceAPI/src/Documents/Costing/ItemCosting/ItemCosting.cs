/*
 * Wraps one item-costing record. Scalar properties read and write entries of the inherited
 * FieldDictionary by field name, and child properties expose the current row of named collections
 * in Childs. DS_ properties supply values derived from the item code and revision. Getters cast
 * the stored value to dynamic, so conversion to the declared type happens at run time and fails
 * there if the entry holds an incompatible value. Some derived values are looked up again on every
 * read, while others are plain dictionary entries that other code must fill. The lookups key on
 * U_ItemCode and U_RevCode, so set both before reading them.
 */
namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Enumerators;
    using static CylaLia.ProcessForce.API.Tools.ItemUtils;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// ItemCosting
    /// </summary>
    internal partial class ItemCosting : UDOBean, IItemCosting
    {
        /// <summary>
        /// Starts false, and because it is internal only code in this assembly can change it.
        /// </summary>
        internal bool IsDisabledUpdateCosts = false;


        /// <summary>
        /// DefaultValue is System.ComponentModel metadata only and puts nothing into the
        /// dictionary, so the getter returns whatever the Code entry currently holds.
        /// </summary>
        [DefaultValue("")]
        public string Code
        {
            get
            {
                // The dynamic cast defers conversion to the return type until run time, so a
                // stored null comes back as null for string properties like this one.
                dynamic value = (dynamic)this.FieldDictionary["Code"].Value;
                return value;
            }
            set
            {
                // Writes straight into the field entry, with no validation or trimming on the way.
                this.FieldDictionary["Code"].Value = value;
            }
        }
        [DefaultValue("")]
        public string Name
        {
            get
            {
                dynamic value = (dynamic)this.FieldDictionary["Name"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["Name"].Value = value;
            }
        }
        [DefaultValue(0)]
        public int DocEntry
        {
            get
            {
                // If the DocEntry entry holds null, the run-time conversion to int throws instead
                // of yielding 0, whatever the DefaultValue(0) attribute says.
                dynamic value = (dynamic)this.FieldDictionary["DocEntry"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["DocEntry"].Value = value;
            }
        }
        [DefaultValue(YesNoType.No)]
        [CylaLia.Core.DI.Attributes.EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType Canceled
        {
            get
            {
                // The entry must hold a value that converts to YesNoType at run time, or this
                // getter throws.
                dynamic value = (dynamic)this.FieldDictionary["Canceled"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["Canceled"].Value = value;
            }
        }
        [DefaultValue("")]
        public string Object
        {
            get
            {
                dynamic value = (dynamic)this.FieldDictionary["Object"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["Object"].Value = value;
            }
        }
        [DefaultValue(0)]
        public int LogInst
        {
            get
            {
                dynamic value = (dynamic)this.FieldDictionary["LogInst"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["LogInst"].Value = value;
            }
        }
        [DefaultValue(0)]
        public int UserSign
        {
            get
            {
                dynamic value = (dynamic)this.FieldDictionary["UserSign"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["UserSign"].Value = value;
            }
        }
        [DefaultValue("")]
        public string Transfered
        {
            get
            {
                dynamic value = (dynamic)this.FieldDictionary["Transfered"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["Transfered"].Value = value;
            }
        }
        public DateTime CreateDate
        {
            get
            {
                // The DateTime properties carry no DefaultValue attribute, and a null entry throws
                // on read just as the int properties do.
                dynamic value = (dynamic)this.FieldDictionary["CreateDate"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["CreateDate"].Value = value;
            }
        }
        public DateTime CreateTime
        {
            get
            {
                dynamic value = (dynamic)this.FieldDictionary["CreateTime"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["CreateTime"].Value = value;
            }
        }
        public DateTime UpdateDate
        {
            get
            {
                dynamic value = (dynamic)this.FieldDictionary["UpdateDate"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["UpdateDate"].Value = value;
            }
        }
        public DateTime UpdateTime
        {
            get
            {
                dynamic value = (dynamic)this.FieldDictionary["UpdateTime"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["UpdateTime"].Value = value;
            }
        }
        [DefaultValue("")]
        public string DataSource
        {
            get
            {
                dynamic value = (dynamic)this.FieldDictionary["DataSource"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["DataSource"].Value = value;
            }
        }
        [DefaultValue("")]
        public string U_PFVersion
        {
            get
            {
                dynamic value = (dynamic)this.FieldDictionary["U_PFVersion"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["U_PFVersion"].Value = value;
            }
        }
        [DefaultValue("")]
        public string U_PFDBVersion
        {
            get
            {
                dynamic value = (dynamic)this.FieldDictionary["U_PFDBVersion"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["U_PFDBVersion"].Value = value;
            }
        }
        [DefaultValue("")]
        public string U_ItemCode
        {
            get
            {
                dynamic value = (dynamic)this.FieldDictionary["U_ItemCode"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["U_ItemCode"].Value = value;
            }
        }
        [DefaultValue("")]
        public string U_RevCode
        {
            get
            {
                dynamic value = (dynamic)this.FieldDictionary["U_RevCode"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["U_RevCode"].Value = value;
            }
        }
        [DefaultValue("")]
        public string U_CostCategoryCode
        {
            get
            {
                dynamic value = (dynamic)this.FieldDictionary["U_CostCategoryCode"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["U_CostCategoryCode"].Value = value;
            }
        }
        [DefaultValue("")]
        public string U_Sorting
        {
            get
            {
                dynamic value = (dynamic)this.FieldDictionary["U_Sorting"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["U_Sorting"].Value = value;
            }
        }
        [DefaultValue(0D)]
        public double U_OptCostBatchSize
        {
            get
            {
                dynamic value = (dynamic)this.FieldDictionary["U_OptCostBatchSize"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["U_OptCostBatchSize"].Value = value;
            }
        }
        [DefaultValue("")]
        public string U_SavedCostedBomConf
        {
            get
            {
                dynamic value = (dynamic)this.FieldDictionary["U_SavedCostedBomConf"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["U_SavedCostedBomConf"].Value = value;
            }
        }

        #region Children properties

        /// <summary>
        /// CostingDetails
        /// </summary>
        public IItemCostingCostingDetails CostingDetails
        {
            get
            {
                // Returns the current row of the CstDtsMtx child collection. The as cast yields
                // null instead of throwing when that row is not an IItemCostingCostingDetails, so
                // callers should check for null.
                return this.Childs["CstDtsMtx"].CurrentChild as IItemCostingCostingDetails;
            }
            set
            {
                this.Childs["CstDtsMtx"].CurrentChild = value;
            }
        }
        /// <summary>
        /// Coproducts
        /// </summary>
        public IItemCostingCoproducts Coproducts
        {
            get
            {
                return this.Childs["CoprodMtx"].CurrentChild as IItemCostingCoproducts;
            }
            set
            {
                this.Childs["CoprodMtx"].CurrentChild = value;
            }
        }
        /// <summary>
        /// Scrap
        /// </summary>
        public IItemCostingScrap Scrap
        {
            get
            {
                return this.Childs["ScrapMtx"].CurrentChild as IItemCostingScrap;
            }
            set
            {
                this.Childs["ScrapMtx"].CurrentChild = value;
            }
        }
        /// <summary>
        /// RolledCostPrecision
        /// </summary>
        public IItemCostingRolledCostPrecision RolledCostPrecision
        {
            get
            {
                return this.Childs["RldCPrMtx"].CurrentChild as IItemCostingRolledCostPrecision;
            }
            set
            {
                this.Childs["RldCPrMtx"].CurrentChild = value;
            }
        }
        /// <summary>
        /// OverheadCosts
        /// </summary>
        public IItemCostingOverheadCosts OverheadCosts
        {
            get
            {
                return this.Childs["OvrCstMtx"].CurrentChild as IItemCostingOverheadCosts;
            }
            set
            {
                this.Childs["OvrCstMtx"].CurrentChild = value;
            }
        }

        /// <summary>
        /// CostedBomLines
        /// </summary>
        public IItemCostingCostedBomLines CostedBomLines
        {
            get
            {
                return this.Childs["CT_PF_ITC7"].CurrentChild as IItemCostingCostedBomLines;
            }
            set
            {
                this.Childs["CT_PF_ITC7"].CurrentChild = value;
            }
        }
        #endregion

        #region Datasource properties

        /// <summary>
        /// DS_ItemName and DS_ItemUoM are stored entries like the U_ fields. Nothing here derives
        /// them from U_ItemCode, so they hold whatever was last written.
        /// </summary>
        public string DS_ItemName
        {
            get
            {
                dynamic value = (dynamic)this.FieldDictionary["DS_ItemName"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["DS_ItemName"].Value = value;
            }
        }

        public string DS_ItemUoM
        {
            get
            {
                dynamic value = (dynamic)this.FieldDictionary["DS_ItemUoM"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["DS_ItemUoM"].Value = value;
            }
        }

        /// <summary>
        /// Read-only and uncached, so every read calls GetDSBOMTableCode and may run the lookup
        /// again.
        /// </summary>
        public string DS_BomTableCode
        {
            get
            {
                return this.GetDSBOMTableCode();
            }
        }

        private string GetDSBOMTableCode()
        {
            // Guards the lookup so no call is made when either code is null or empty. For example,
            // U_ItemCode "A" with U_RevCode "" yields "".
            if (string.IsNullOrEmpty(this.U_ItemCode) || string.IsNullOrEmpty(this.U_RevCode))
                return "";
            // Technology is reached through the static import of ItemUtils, and this object's
            // Token is passed along with both codes.
            return (Technology.GetBomCode(this.Token, this.U_ItemCode, this.U_RevCode));
        }

        public bool DS_IsBom
        {
            get
            {
                // Recomputed on every read through GetDS_IsBom, so repeated reads repeat the
                // existence check.
                return this.GetDS_IsBom();
            }
        }

        /// <summary>
        /// Batch size of the item revision's bill of materials (1 when there is none).
        /// </summary>
        public double DS_BatchSize
        {
            get
            {
                // Unlike the other DS_ lookups, this one passes the codes without an empty check,
                // so empty or null codes reach GetBillOfMaterialsBatchSize as they are.
                return CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetBillOfMaterialsBatchSize(this.Token, this.U_ItemCode, this.U_RevCode);
            }
        }

        /// <summary>
        /// Public method behind DS_IsBom. It returns false for empty codes and otherwise returns
        /// the result of CostingTools.BillOfMaterialsExists.
        /// </summary>
        public bool GetDS_IsBom()
        {
            if (string.IsNullOrEmpty(this.U_ItemCode) || string.IsNullOrEmpty(this.U_RevCode))
                return false;
            try
            {
                return (CostingTools.BillOfMaterialsExists(this.U_ItemCode, this.U_RevCode, this.Token));
            }
            catch
            {
                // Any exception from the existence check is swallowed and reported as false, so a
                // failed lookup looks the same as a missing bill of materials.
                return false;

            }
        }

        /// <summary>
        /// A stored text entry that is not computed from DS_IsBom, so keeping the two in step is up
        /// to whoever writes it.
        /// </summary>
        public string DS_IsBomString
        {
            get
            {
                dynamic value = (dynamic)this.FieldDictionary["DS_IsBomString"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["DS_IsBomString"].Value = value;
            }
        }

        /// <summary>
        /// A stored entry that is read and written directly, and its getter does not call
        /// GetDS_IsDefaultRevision.
        /// </summary>
        public string DS_IsDefaultRevision
        {
            get
            {
                dynamic value = (dynamic)this.FieldDictionary["DS_IsDefaultRevision"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["DS_IsDefaultRevision"].Value = value;
            }
        }

        /// <summary>
        /// Falls back to "N" in three cases: an empty code, a null or empty lookup result, or an
        /// exception from the lookup.
        /// </summary>
        private string GetDS_IsDefaultRevision()
        {
            if (string.IsNullOrEmpty(this.U_ItemCode) || string.IsNullOrEmpty(this.U_RevCode))
                return "N";
            try
            {
                var result = this.GetDefaultRevisionCode(this.U_ItemCode, this.U_RevCode);
                if (string.IsNullOrEmpty(result))
                    return "N";
                // A non-empty result passes through unchanged, so the value is whatever
                // GetDefaultRevisionCode returns and is not necessarily "Y".
                return result;
            }
            catch
            {
                return "N";
            }
        }

        public string DS_DefaultRoutingCode
        {
            get
            {
                dynamic value = (dynamic)this.FieldDictionary["DS_DefaultRoutingCode"].Value;
                return value;
            }
            set
            {
                this.FieldDictionary["DS_DefaultRoutingCode"].Value = value;
            }
        }

        /// <summary>
        /// Returns "" unless both codes are set, the item has a bill of materials and its table
        /// code resolves. Only then does it query for the default routing.
        /// </summary>
        private string GetDS_DefaultRoutingCode()
        {
            if (string.IsNullOrEmpty(this.U_ItemCode) || string.IsNullOrEmpty(this.U_RevCode))
                return "";
            // Short-circuit order keeps lookups down, because DS_IsBom is checked first and
            // DS_BomTableCode's lookup runs only when a bill of materials exists. DS_BomTableCode
            // is then read again on the next line, which repeats that lookup.
            if (!this.DS_IsBom || string.IsNullOrEmpty(this.DS_BomTableCode))
                return "";

            return GetDefaultRoutingCode(this.DS_BomTableCode);
        }

        private string GetDefaultRoutingCode(string bomTableCode)
        {
            // Builds a single-table query that selects U_RtgCode from @CT_PF_BOM11 where Code and
            // U_IsDefault match the parameters.
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_BOM11";
            qm.SetSimpleResultFields(new string[] { "U_RtgCode" });
            qm.SetSimpleWhereFields(new string[] { "Code", "U_IsDefault" });
            // Parameters bind in the order of the where fields, so bomTableCode goes to Code and
            // "Y" to U_IsDefault. The using block disposes the record set on both return paths.
            using (var rs = qm.ExecuteSimpleParameters(this.Token, bomTableCode, "Y"))
            {
                // When no routing is flagged as default for this table code, the result is "".
                if (rs.RecordCount == 0)
                    return "";
                // Interpolation turns a null field value into "" and any other value into its
                // string form.
                return $"{rs.Fields.Item("U_RtgCode").Value}";

            }
        }
        #endregion
    }

}
