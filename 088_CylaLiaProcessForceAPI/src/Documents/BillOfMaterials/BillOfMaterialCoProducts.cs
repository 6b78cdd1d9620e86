/*
 * Represents the co-product rows of a bill of material, with each database-backed property reading
 * and writing the FieldDictionary entry of the same name. InitChild maps display-only fields to
 * their data sources and subscribes the ValueChanging and ValueChanged handlers. The changing
 * handler routes edits of item code, issue type and revision to checks that reject the edit by
 * throwing. The changed handler fills description, unit of measure, warehouse, issue method,
 * sequence, revision, formula and yield from item master data once an item code is set. Added
 * gives sequence numbers to new empty rows, and GetOcrCodes joins the five distribution codes into
 * one display string.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions.Documents;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    /// <summary>
    /// One instance serves as both the current row and the enumerable set of rows: GetEnumerator
    /// wraps this object in ChildBeansEnum, and DsRowNum derives the displayed row number from
    /// CurrentPos.
    /// </summary>
    internal class BillOfMaterialCoProducts : ChildBeans, IBillOfMaterialCoProducts
    {
        #region ---Properties---
        #region DB field Properties

        /// <summary>
        /// Each DB field property is a direct pass-through to the FieldDictionary entry named like
        /// the property, and the ValueChanging and ValueChanged handlers registered in InitChild
        /// dispatch on these same names.
        /// </summary>
        public String Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
        public int LineId { get { return FieldDictionary["LineId"].Value; } set { FieldDictionary["LineId"].Value = value; } }
        public String Object { get { return FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }
        public int LogInst { get { return FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }
        public int U_Sequence { get { return FieldDictionary["U_Sequence"].Value; } set { FieldDictionary["U_Sequence"].Value = value; } }

        public string U_ItemCode { get { return FieldDictionary["U_ItemCode"].Value; } set { FieldDictionary["U_ItemCode"].Value = value; } }

        public string U_Description { get { return FieldDictionary["U_Description"].Value; } set { FieldDictionary["U_Description"].Value = value; } }

        public string U_Revision { get { return FieldDictionary["U_Revision"].Value; } set { FieldDictionary["U_Revision"].Value = value; } }
        public double U_Factor { get { return FieldDictionary["U_Factor"].Value; } set { FieldDictionary["U_Factor"].Value = value; } }
        public String U_FactorDescription { get { return FieldDictionary["U_FactorDescription"].Value; } set { FieldDictionary["U_FactorDescription"].Value = value; } }

        public double U_Quantity { get { return FieldDictionary["U_Quantity"].Value; } set { FieldDictionary["U_Quantity"].Value = value; } }
        public double U_Result { get { return FieldDictionary["U_Result"].Value; } set { FieldDictionary["U_Result"].Value = value; } }
        public double U_BatchResult { get { return FieldDictionary["U_BatchResult"].Value; } set { FieldDictionary["U_BatchResult"].Value = value; } }
        public string U_Formula { get { return FieldDictionary["U_Formula"].Value; } set { FieldDictionary["U_Formula"].Value = value; } }
        public string U_InventoryUoM { get { return FieldDictionary["U_InventoryUoM"].Value; } set { FieldDictionary["U_InventoryUoM"].Value = value; } }
        public string U_IssueType { get { return FieldDictionary["U_IssueType"].Value; } set { FieldDictionary["U_IssueType"].Value = value; } }
        public string U_Remarks { get { return FieldDictionary["U_Remarks"].Value; } set { FieldDictionary["U_Remarks"].Value = value; } }
        public string U_WhsCode { get { return FieldDictionary["U_WhsCode"].Value; } set { FieldDictionary["U_WhsCode"].Value = value; } }

        public string U_OcrCode { get { return FieldDictionary["U_OcrCode"].Value; } set { FieldDictionary["U_OcrCode"].Value = value; } }
        public string U_OcrCode2 { get { return FieldDictionary["U_OcrCode2"].Value; } set { FieldDictionary["U_OcrCode2"].Value = value; } }
        public string U_OcrCode3 { get { return FieldDictionary["U_OcrCode3"].Value; } set { FieldDictionary["U_OcrCode3"].Value = value; } }
        public string U_OcrCode4 { get { return FieldDictionary["U_OcrCode4"].Value; } set { FieldDictionary["U_OcrCode4"].Value = value; } }
        public string U_OcrCode5 { get { return FieldDictionary["U_OcrCode5"].Value; } set { FieldDictionary["U_OcrCode5"].Value = value; } }

        public string U_Project { get { return FieldDictionary["U_Project"].Value; } set { FieldDictionary["U_Project"].Value = value; } }

        /// <summary>
        /// The attribute declares 100 as the default yield; OnU_ItemCodeChanged also writes 100
        /// when the item is set to ignore yield.
        /// </summary>
        [System.ComponentModel.DefaultValue(100d)]
        public double U_Yield { get { return FieldDictionary["U_Yield"].Value; } set { FieldDictionary["U_Yield"].Value = value; } }

        [System.ComponentModel.DefaultValue(0d)]
        public double U_CostPrcnt { get { return FieldDictionary["U_CostPrcnt"].Value; } set { FieldDictionary["U_CostPrcnt"].Value = value; } }

        [System.ComponentModel.DefaultValue(CoproductScrapCostType.Standard)]
        public CoproductScrapCostType U_CostType { get { return FieldDictionary["U_CostType"].Value; } set { FieldDictionary["U_CostType"].Value = value; } }
        #endregion

        #region Tmp fields
        /// <summary>
        /// Computed on every read from the current U_ItemCode through BillOfMaterial.GetItemName,
        /// unlike ItemName, which is stored and only refreshed when the item code changes.
        /// </summary>
        public string DS_ItemName { get { return BillOfMaterial.GetItemName(Token, U_ItemCode); } }

        /// <summary>
        /// Lets callers iterate the rows with foreach by wrapping this object in ChildBeansEnum.
        /// </summary>
        public IEnumerator<IBillOfMaterialCoProducts> GetEnumerator()
        {
            return new ChildBeansEnum<IBillOfMaterialCoProducts>(this);
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion
        #endregion

        public BillOfMaterialCoProducts(bool master, IUDOBean bean) : base(master, bean) { }
        public BillOfMaterialCoProducts(bool master) : base(master) { }
        public BillOfMaterialCoProducts(ChildBeans b) : base(b) { }

        /// <summary>
        /// Converts the zero-based CurrentPos into a one-based string, so position 0 is shown as
        /// "1"; InitChild maps it to the RowNumDC source.
        /// </summary>
        public string DsRowNum { get { return (CurrentPos + 1).ToString(); } }
        public string OcrCodes
        {
            get
            {
                return FieldDictionary["OcrCodes"].Value;
            }
            set
            {
                FieldDictionary["OcrCodes"].Value = value;
            }
        }

        /// <summary>
        /// Concatenates the non-empty U_OcrCode through U_OcrCode5 values in order, separated by ";
        /// ". Example: "A", empty, "C", empty, "E" gives "A; C; E", and all empty gives an empty
        /// string. The result is also stored in OcrCodes before it is returned.
        /// </summary>
        internal string GetOcrCodes()
        {
            string ocrCodes = string.Empty;

            if (!string.IsNullOrEmpty(U_OcrCode))
                ocrCodes += U_OcrCode;
            // The separator is added only when earlier text already exists, so the string never
            // starts with "; " and skipped codes leave no doubled separators; each else belongs to
            // the inner if.
            if (!string.IsNullOrEmpty(U_OcrCode2))
                if (!string.IsNullOrEmpty(ocrCodes))
                    ocrCodes += "; " + U_OcrCode2;
                else
                    ocrCodes += U_OcrCode2;
            if (!string.IsNullOrEmpty(U_OcrCode3))
                if (!string.IsNullOrEmpty(ocrCodes))
                    ocrCodes += "; " + U_OcrCode3;
                else
                    ocrCodes += U_OcrCode3;
            if (!string.IsNullOrEmpty(U_OcrCode4))
                if (!string.IsNullOrEmpty(ocrCodes))
                    ocrCodes += "; " + U_OcrCode4;
                else
                    ocrCodes += U_OcrCode4;
            if (!string.IsNullOrEmpty(U_OcrCode5))
                if (!string.IsNullOrEmpty(ocrCodes))
                    ocrCodes += "; " + U_OcrCode5;
                else
                    ocrCodes += U_OcrCode5;

            // Writing to OcrCodes updates the value that InitChild declares as the OcrCodeCDS data
            // source, so the joined text becomes visible there as well as being returned.
            OcrCodes = ocrCodes;

            return ocrCodes;

        }

        /// <summary>
        /// Looked up again on every read through ItemUtils for the current item code, so it always
        /// reflects U_ItemCode rather than a stored value.
        /// </summary>
        public string DS_UoM { get { return CylaLia.Core.DI.Tools.ItemUtils.GetItemUnitOfMesure(Token, U_ItemCode); } }


        #region Tmp variables
        /// <summary>
        /// ItemUOM, ItemName and RevisionName are stored FieldDictionary entries rather than
        /// database columns; OnU_ItemCodeChanged fills them, and InitChild declares each as a
        /// string data source.
        /// </summary>
        public string ItemUOM
        {
            get
            {
                return FieldDictionary["ItemUOM"].Value;
            }
            set
            {
                FieldDictionary["ItemUOM"].Value = value;
            }
        }
        public string ItemName
        {
            get
            {
                return FieldDictionary["ItemName"].Value;
            }
            set
            {
                FieldDictionary["ItemName"].Value = value;
            }
        }

        public string RevisionName
        {
            get
            {
                return FieldDictionary["RevisionName"].Value;
            }
            set
            {
                FieldDictionary["RevisionName"].Value = value;
            }
        }
        #endregion

        #region Base Object Methodes
        /// <summary>
        /// Registers which properties feed which display data sources, declares the four stored
        /// helper fields as string data sources, and subscribes the change handlers. The validation
        /// and auto-fill logic below is active only after this method has run.
        /// </summary>
        public override void InitChild()
        {
            List_DynamicFields.Add("DsRowNum", "RowNumDC");
            List_DynamicFields.Add("DSOcrCodes", "OcrCodeCDS");
            List_DynamicFields.Add("RevisionName", "CopRevN");
            List_DynamicFields.Add("DS_ItemName", "CprNameDs");
            List_DynamicFields.Add("DS_UoM", "coProdsUom");

            UDSDeclaration RevisionName_uds = new UDSDeclaration("RevisionName", "CopRevN", typeof(string));
            UDSDeclaration.Add(RevisionName_uds);

            UDSDeclaration ItemUOM_uds = new UDSDeclaration("ItemUOM", "coProdsUom", typeof(string));
            UDSDeclaration.Add(ItemUOM_uds);

            UDSDeclaration ItemName_uds = new UDSDeclaration("ItemName", "CprNameDs", typeof(string));
            UDSDeclaration.Add(ItemName_uds);

            UDSDeclaration OcrCodes_uds = new UDSDeclaration("OcrCodes", "OcrCodeCDS", typeof(string));
            UDSDeclaration.Add(OcrCodes_uds);

            // Uses the same source name that DsRowNum is mapped to above.
            RowNumUDS = "RowNumDC";
            this.ValueChanged += new PropertyChangedEventHandler(BillOfMaterialCoProducts_ValueChanged);
            this.ValueChanging += new PropertyChangingEventHandler(BillOfMaterialCoProducts_ValueChanging);

        }

        /// <summary>
        /// Sets cancel to false first, so any property other than the three listed passes
        /// unchanged. The revision and item-code checks reject an edit by throwing an exception
        /// rather than by setting cancel.
        /// </summary>
        private void BillOfMaterialCoProducts_ValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool canel)
        {

            canel = false;
            switch (eventArgs.PropertyName)
            {
                case "U_ItemCode":
                    OnBeforeU_ItemCodeChanged(sender, eventArgs, out canel);
                    break;
                case "U_IssueType":
                    OnBefore_IssueTypeChanged(sender, eventArgs, out canel);
                    break;
                case "U_Revision":
                    OnBeforeU_RevisionChanged(sender, eventArgs, out canel);
                    break;
            }
        }

        /// <summary>
        /// Only a change of item code triggers follow-up work; every other property change is
        /// ignored here.
        /// </summary>
        private void BillOfMaterialCoProducts_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {

            switch (eventArgs.PropertyName)
            {
                case "U_ItemCode":
                    OnU_ItemCodeChanged(sender, eventArgs);
                    break;
            }
        }


        #region Triggers methods
        private void OnBeforeU_RevisionChanged(object sender, PropertyChangingEventArgs eventArgs, out bool cancel)
        {
            cancel = false;
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_IDT1";
            qm.SetSimpleResultFields(new string[] { "U_Code" });
            qm.SetSimpleWhereFields(new string[] { "U_Code", "U_ParentItemCode" });

            if (qm.ExecuteSimpleParameters(Token, eventArgs.NewValue, U_ItemCode).RecordCount == 0)
                throw new CylaLia.ProcessForce.API.Core.UDOException(Translation.GetTranslatedMessage("CT_PF_RevisionNotExists", eventArgs.NewValue, U_ItemCode), "CT_PF_BOM");

        }
        /// <summary>
        /// Blocks changing the item while the parent bill of material still has routing input or
        /// output lines of type Cooproduct whose U_BaseLine points at this row's U_LineNum, because
        /// those lines would otherwise refer to the wrong item.
        /// </summary>
        private void OnBeforeU_ItemCodeChanged(object sender, PropertyChangingEventArgs e, out bool cancel)
        {
            cancel = false;
            if ((this.BaseUdo as BillOfMaterial).RoutingsOperationInputOutput.Where(
                    p => p.U_BaseLine == this.U_LineNum &&
                    p.U_ItemType == ManufacturingComponentType.Cooproduct).Count() > 0)
            { throw new UDOException("You must remove related I/O first", "CT_PF_BOM"); }
        }

        /// <summary>
        /// Only a switch from "M" to "B" is checked, and it is refused when the item's manage type
        /// is "B" or "S". Example: old "M", new "B" and manage type "S" throws; old "B" to new "M"
        /// is always allowed.
        /// </summary>
        private void OnBefore_IssueTypeChanged(object sender, PropertyChangingEventArgs e, out bool cancel)
        {
            var oldValue = U_IssueType;

            if (oldValue.Equals("M") && e.NewValue.Equals("B"))
            {
                string currentItemManageType = CylaLia.Core.DI.Tools.ItemUtils.GetItemManageType(Token, U_ItemCode);
                if (currentItemManageType.Equals("B") || currentItemManageType.Equals("S"))
                {
                    cancel = true;
                    throw new IssueMethodCannotBeChangedException("Issue type can't be change while item is managed by batch or serial type.");
                }
            }
            cancel = false;
        }

        /// <summary>
        /// Builds a formula string for a child collection and sequence. Example: "Items" and "10"
        /// give
        /// "=U_Quantity()*U_Factor()*Items.U_Factor(10)*Items.U_Quantity(10)*100/(100-Items.U_ScrapPercentage(10))",
        /// so a scrap percentage of 20 scales the result by 100/80 = 1.25. Any other child name
        /// ends in "*100/(100)", which applies no scrap adjustment.
        /// </summary>
        public string CreateDefaultFormula(string childName, String sequence)
        {
            string retValue;

            if (childName == "Items")
                retValue = "=U_Quantity()*U_Factor()*" + childName + ".U_Factor(" + sequence + ")*" + childName + ".U_Quantity(" + sequence + ")*100/(100-" + childName + ".U_ScrapPercentage(" + sequence + "))";
        else
                retValue = "=U_Quantity()*U_Factor()*" + childName + ".U_Factor(" + sequence + ")*" + childName + ".U_Quantity(" + sequence + ")*100/(100)";
            
            return retValue;
        }

        /// <summary>
        /// Looks the new item up in OITM and fills the row only when exactly one record is found,
        /// rejecting phantom items with an exception. U_IssueType is assigned through its normal
        /// setter, so the issue-type check above also runs on this value.
        /// </summary>
        private void OnU_ItemCodeChanged(object sender, PropertyChangedEventArgs e)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OITM";
            qm.SetSimpleResultFields(new string[] { "ItemName", "InvntryUom", "DfltWH", "IssueMthd", "Phantom" });
            qm.SetSimpleWhereFields(new string[] { "ItemCode" });

            using (CTRecordset Records = qm.ExecuteSimpleParameters(Token, U_ItemCode))
            {
                if (Records.RecordCount == 1)
                {
                    if (IsPhantomItem((string)Records.Fields.Item("Phantom").Value))
                    {
                        throw new NotValidItemException(Translation.GetTranslatedMessage("CT_PF_ManufacturingOrderItemIsPhantomException"));
                    }

                    U_Description = Records.Fields.Item("ItemName").Value.ToString();
                    ItemName = U_Description;

                    U_InventoryUoM = Records.Fields.Item("InvntryUom").Value.ToString();
                    ItemUOM = U_InventoryUoM;

                    U_WhsCode = Records.Fields.Item("DfltWH").Value.ToString();

                    U_IssueType = Records.Fields.Item("IssueMthd").Value.ToString();

                    // Only a row that has no sequence yet gets one, placed ten above the current
                    // highest; for example, a maximum of 30 gives 40.
                    if (U_Sequence == 0)
                        U_Sequence = GetMaxValue<Int32>("U_Sequence") + 10;

                    string defaultRevisionDsrcription;
                    // SetValueWithoutHandling bypasses the ValueChanging check, so the default
                    // revision is written without the @CT_PF_IDT1 lookup; the revision description
                    // is returned through the out parameter and stored in RevisionName.
                    FieldDictionary.SetValueWithoutHandling("U_Revision", GetDefaultRevision(U_ItemCode, out defaultRevisionDsrcription));
                    RevisionName = defaultRevisionDsrcription;
                    // Takes the item's co-product formula template and replaces every "<sequence>"
                    // placeholder with this row's sequence; for example, sequence 20 turns
                    // "<sequence>" into "20".
                    U_Formula = CreateDefaultFormulaHelper(
                        CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetSpecificFormula(Token, U_ItemCode, FormulaType.CoProductFormula),
                        U_Sequence.ToString()
                        );

                    // Resets factor, quantity and result to 1 for the newly chosen item.
                    U_Factor = 1;
                    U_Quantity = 1;
                    U_Result = 1;
                }

                // Runs even when the OITM lookup found no single record: yield is copied from the
                // parent bill of material unless the item is flagged to ignore yield, in which
                // case it is set to 100.
                if (!CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.IgnoreYieldForItem(Token, U_ItemCode))
                    U_Yield = (BaseUdo as IBillOfMaterial).U_Yield;
                else
                    U_Yield = 100;
            }
        }




        #endregion
        #endregion

        #region Tools
        /// <summary>
        /// Only the exact value "Y" counts as phantom; "N", "y" or any other value returns false.
        /// </summary>
        private bool IsPhantomItem(string phantomValue)
        {
            if (phantomValue.Equals("Y"))
                return true;
            return false;
        }

        private string GetDefaultRevision(string itemCode, out string Dscription)
        {
            return CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetDefaultRevisionForItem(Token, itemCode, out Dscription);
        }
        /// <summary>
        /// Uses the company-wide co-product default formula instead of the item-specific one and
        /// substitutes the sequence in the same way.
        /// </summary>
        private string CreateDefaultFormula(String sequence)
        {
            var formulaReplacement = ProcessForceCompany.GetCoProductsDefaultFormula(Token);
            return CreateDefaultFormulaHelper(formulaReplacement, sequence);
        }

        private string CreateDefaultFormulaHelper(string itemsDefaultFormula, String sequence)
        {
            return itemsDefaultFormula.Replace("<sequence>", sequence);
        }
        #endregion

        #region Mehods
        /// <summary>
        /// A row counts as filled once it has a non-empty item code; every other field is ignored.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (string.IsNullOrEmpty(U_ItemCode))
                return false;
            else
                return true;
        }

        /// <summary>
        /// For a row added from outside that is still empty, a sequence is assigned before
        /// base.Added runs. Example: a highest sequence of 50 gives the new row 60. Internal
        /// additions and rows that already have an item code keep their sequence.
        /// </summary>
        public override void Added(UdoEventArguments e)
        {
            if (!e.Internal)
                if (!IsRowFilled())
                    U_Sequence = GetMaxValue<Int32>("U_Sequence") + 10;
            base.Added(e);
        }
        #endregion

    }
}
