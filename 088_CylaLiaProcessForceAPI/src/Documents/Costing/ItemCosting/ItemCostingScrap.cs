/*
 * Holds one scrap row of an item costing document and stores each settable value in the inherited
 * FieldDictionary under a key spelled like its property. InitChild names the row-number field,
 * registers three data-source fields and subscribes to value changes, so that a warehouse change
 * fills an empty U_Type with "ML". A row is used, and counts as filled, unless U_Use is empty or
 * "N". GetScrapType finds the BOM of the parent costing's item and revision, then reads the scrap
 * type from the BOM row that matches this row's sequence and item. It falls back to "N" on any
 * miss or exception, and Neutralize zeroes the cost fields of used rows only.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using System;
using System.Collections;
using System.Collections.Generic;
#pragma warning disable CS0618 // Type or member is obsolete

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    internal class ItemCostingScrap : ChildBeans, IItemCostingScrap
    {
        #region UDF, AdditionalData
        /// <summary>
        /// DefaultValue attributes only describe a default for designers and serializers; they do
        /// not set the stored value. Each property's dictionary key must match its name exactly, so
        /// renaming one side alone breaks the mapping.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0)]
        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
            set { FieldDictionary["LineId"].Value = value; }
        }

        [System.ComponentModel.DefaultValue("")]
        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0)]
        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }
        #endregion

        #region UDS

        [System.ComponentModel.DefaultValue("")]
        public string U_Use
        {
            get { return FieldDictionary["U_Use"].Value; }
            set { FieldDictionary["U_Use"].Value = value; }
        }

        [System.ComponentModel.DefaultValue("")]
        public string U_WhsCode
        {
            get { return FieldDictionary["U_WhsCode"].Value; }
            set { FieldDictionary["U_WhsCode"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0)]
        public int U_SequenceNo
        {
            get { return FieldDictionary["U_SequenceNo"].Value; }
            set { FieldDictionary["U_SequenceNo"].Value = value; }
        }

        [System.ComponentModel.DefaultValue("")]
        public string U_ItemCode
        {
            get { return FieldDictionary["U_ItemCode"].Value; }
            set { FieldDictionary["U_ItemCode"].Value = value; }
        }

        [System.ComponentModel.DefaultValue("")]
        public string U_Type
        {
            get { return FieldDictionary["U_Type"].Value; }
            set { FieldDictionary["U_Type"].Value = value; }
        }

        [System.ComponentModel.DefaultValue("")]
        public string U_PriceList
        {
            get { return FieldDictionary["U_PriceList"].Value; }
            set { FieldDictionary["U_PriceList"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0.0)]
        public double U_WhenZero
        {
            get { return FieldDictionary["U_WhenZero"].Value; }
            set { FieldDictionary["U_WhenZero"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0.0)]
        public double U_ItemCost
        {
            get { return FieldDictionary["U_ItemCost"].Value; }
            set { FieldDictionary["U_ItemCost"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0.0)]
        public double U_ItemCostPrct
        {
            get { return FieldDictionary["U_ItemCostPrct"].Value; }
            set { FieldDictionary["U_ItemCostPrct"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0.0)]
        public double U_ItemCostPrctValue
        {
            get { return FieldDictionary["U_ItemCostPrctValue"].Value; }
            set { FieldDictionary["U_ItemCostPrctValue"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0.0)]
        public double U_RscCost
        {
            get { return FieldDictionary["U_RscCost"].Value; }
            set { FieldDictionary["U_RscCost"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0.0)]
        public double U_RscCostPrct
        {
            get { return FieldDictionary["U_RscCostPrct"].Value; }
            set { FieldDictionary["U_RscCostPrct"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0.0)]
        public double U_RscCostPrctValue
        {
            get { return FieldDictionary["U_RscCostPrctValue"].Value; }
            set { FieldDictionary["U_RscCostPrctValue"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0.0)]
        public double U_FixOH
        {
            get { return FieldDictionary["U_FixOH"].Value; }
            set { FieldDictionary["U_FixOH"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0.0)]
        public double U_FixOHPrct
        {
            get { return FieldDictionary["U_FixOHPrct"].Value; }
            set { FieldDictionary["U_FixOHPrct"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0.0)]
        public double U_FixOHPrctValue
        {
            get { return FieldDictionary["U_FixOHPrctValue"].Value; }
            set { FieldDictionary["U_FixOHPrctValue"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0.0)]
        public double U_VarOH
        {
            get { return FieldDictionary["U_VarOH"].Value; }
            set { FieldDictionary["U_VarOH"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0.0)]
        public double U_VarOHPrct
        {
            get { return FieldDictionary["U_VarOHPrct"].Value; }
            set { FieldDictionary["U_VarOHPrct"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0.0)]
        public double U_VarOHPrctValue
        {
            get { return FieldDictionary["U_VarOHPrctValue"].Value; }
            set { FieldDictionary["U_VarOHPrctValue"].Value = value; }
        }

        [System.ComponentModel.DefaultValue("")]
        public string U_Remarks
        {
            get { return FieldDictionary["U_Remarks"].Value; }
            set { FieldDictionary["U_Remarks"].Value = value; }
        }
        #endregion

        #region DataSource fields

        /// <summary>
        /// The DS_ properties are data-source fields that InitChild registers. They are not
        /// declared as user fields of the row.
        /// </summary>
        public int DS_Sort
        {
            get { return FieldDictionary["DS_Sort"].Value; }
            set { FieldDictionary["DS_Sort"].Value = value; }
        }

        public string DS_ItemName
        {
            get { return FieldDictionary["DS_ItemName"].Value; }
            set { FieldDictionary["DS_ItemName"].Value = value; }
        }

        public string DS_ScrapType
        {
            get { return FieldDictionary["DS_ScrapType"].Value; }
            set { FieldDictionary["DS_ScrapType"].Value = value; }
        }

        /// <summary>
        /// The comparison is case-sensitive: null, "" or "N" give false, while "Y", and also a
        /// lowercase "n", give true.
        /// </summary>
        public bool DS_IsUsed
        {
            get
            {
                // Read-only and derived from U_Use each time, so it needs no dictionary entry of
                // its own.
                if (string.IsNullOrEmpty(U_Use) || U_Use == "N")
                {
                    return false;
                }

                return true;
            }
        }

        #endregion

        /// <summary>
        /// Both enumerators hand out a ChildBeansEnum built over this instance, so generic and
        /// non-generic foreach share one implementation.
        /// </summary>
        public IEnumerator<IItemCostingScrap> GetEnumerator()
        {
            return new ChildBeansEnum<IItemCostingScrap>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Each constructor only forwards to ChildBeans; the field and event setup for this row
        /// type lives in InitChild.
        /// </summary>
        public ItemCostingScrap(bool master)
            : base(master)
        {
        }

        public ItemCostingScrap(ChildBeans childBeans)
            : base(childBeans)
        {
        }

        public ItemCostingScrap(bool master, IUDOBean masterbean)
            : base(master, masterbean)
        {
        }

        /// <summary>
        /// Fills U_Type only when it is empty, so a type that is already set survives a warehouse
        /// change.
        /// </summary>
        private void ItemCostingScrap_U_WhsCodeChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(U_Type))
            {
                U_Type = "ML";
            }
        }

        /// <summary>
        /// Sets up the row's data-source layout: the row-number alias and the three DS_ fields with
        /// their aliases and types.
        /// </summary>
        public override void InitChild()
        {
            RowNumUDS = "ITC3RowNo";

            // Each declaration pairs a property name with its data-source alias and column type.
            // The alias strings must match the form's data source.
            this.UDSDeclaration.Add(new UDSDeclaration("DS_ItemName", "ITC3ItmNm", typeof(string)));
            this.UDSDeclaration.Add(new UDSDeclaration("DS_ScrapType", "ITC3ScrTp", typeof(string)));
            this.UDSDeclaration.Add(new UDSDeclaration("DS_Sort", "ITC3Sort", typeof(int)));

            // Each call adds another ValueChanged subscription, so the handler runs once for every
            // call that was made.
            this.ValueChanged += OnValueChanged;
        }

        /// <summary>
        /// Dispatches on the changed property's name. Only U_WhsCode has a reaction; every other
        /// change passes through untouched.
        /// </summary>
        void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_WhsCode":
                    ItemCostingScrap_U_WhsCodeChanged(sender, eventArgs);
                    break;
            }
        }

        /// <summary>
        /// Filled means used, so a row whose U_Use is "N" counts as empty even if its cost fields
        /// hold values.
        /// </summary>
        public override bool IsRowFilled()
        {
            return this.DS_IsUsed;
        }

        /// <summary>
        /// Resolves this row's scrap type and always returns a non-empty string, with "N" as the
        /// fallback. Example: if the parent's DS_IsBom is false, or the item or revision is empty,
        /// the result is "N". If the BOM is found but no row matches this sequence and item, the
        /// result is also "N".
        /// </summary>
        public string GetScrapType()
        {
            try
            {
                // If BaseUdo is not an ItemCosting, the as-cast yields null. The resulting
                // NullReferenceException lands in the catch below and returns "N".
                if ((BaseUdo as ItemCosting).DS_IsBom)
                {
                    string itemCode = (BaseUdo as ItemCosting).U_ItemCode;
                    string revision = (BaseUdo as ItemCosting).U_RevCode;
                    // The BOM code comes from the parent's item and revision, not from this row's
                    // U_ItemCode. This row's item is used only for the lookup inside that BOM.
                    string bomCode = GetTableBomCode(itemCode, revision);

                    if (string.IsNullOrEmpty(bomCode))
                    {
                        return "N";
                    }

                    string type = GetScrapType(bomCode, U_SequenceNo, U_ItemCode);

                    if (string.IsNullOrEmpty(type))
                    {
                        return "N";
                    }

                    return type;
                }

                return "N";
            }
            catch
            {
                return "N";
            }
        }

        /// <summary>
        /// Returns "" when the BOM code or the scrap item is empty, or the sequence is negative.
        /// Sequence 0 passes the guard. The caller maps "" to "N".
        /// </summary>
        private string GetScrapType(string bomCode, int sequence, string scrap)
        {
            if (string.IsNullOrEmpty(bomCode) || sequence < 0 || string.IsNullOrEmpty(scrap))
            {
                return "";
            }

            try
            {
                QueryManager queryManager = new QueryManager();

                // Filters the table by Code, U_Sequence and U_ItemCode, with the parameters bound
                // in that same order. Reordering either list would compare values against the
                // wrong columns.
                queryManager.SimpleTableName = "@CT_PF_BOM4";
                queryManager.SetSimpleResultFields("U_Type");
                queryManager.SetSimpleWhereFields("Code", "U_Sequence", "U_ItemCode");
                // The using block disposes the recordset on both returns. When several rows match,
                // the value of the recordset's current record is returned.
                using (CTRecordset recordset = queryManager.ExecuteSimpleParameters(Token, bomCode, sequence, scrap))
                {
                    if (recordset.RecordCount == 0)
                    {
                        return "";
                    }

                    return recordset.Fields.Item("U_Type").Value;
                }
            }
            catch
            {
                // Any query failure is reported as "", the same as no match, so callers cannot
                // tell the two apart.
                return "";
            }
        }

        /// <summary>
        /// Returns "" when the item code or revision is empty, or when the lookup throws.
        /// GetScrapType then falls back to "N".
        /// </summary>
        private string GetTableBomCode(string itemCode, string revisionCode)
        {
            if (string.IsNullOrEmpty(itemCode) || string.IsNullOrEmpty(revisionCode))
            {
                return "";
            }

            try
            {
                return Tools.ItemUtils.Technology.GetBomCode(Token, itemCode, revisionCode);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Clears the when-zero value and the item, resource, fixed and variable overhead amounts
        /// along with their Prct and PrctValue companions. It does this only for used rows. U_Use,
        /// the codes, the type and the remarks are left unchanged, so the row stays used.
        /// </summary>
        public void Neutralize()
        {
            if(DS_IsUsed)
            {
                U_WhenZero = 0.0;
                U_ItemCost = 0.0;
                U_ItemCostPrct = 0.0;
                U_ItemCostPrctValue = 0.0;
                U_RscCost = 0.0;
                U_RscCostPrct = 0.0;
                U_RscCostPrctValue = 0.0;
                U_FixOH = 0.0;
                U_FixOHPrct = 0.0;
                U_FixOHPrctValue = 0.0;
                U_VarOH = 0.0;
                U_VarOHPrct = 0.0;
                U_VarOHPrctValue = 0.0;
            }
        }
    }
}
