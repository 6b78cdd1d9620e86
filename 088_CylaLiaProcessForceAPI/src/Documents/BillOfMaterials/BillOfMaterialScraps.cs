/*
 * Models the scrap rows of a bill of materials as a collection of field-backed rows, where each
 * typed property reads and writes a named entry in FieldDictionary. InitChild maps display-only
 * values to their data source names and hooks two change events. Pending changes to U_ItemCode,
 * U_IssueType and U_Revision are checked before they apply, and a failed check throws. A committed
 * U_ItemCode change fills the row's description, unit, warehouse, issue method, sequence,
 * revision, formula, quantities and yield from item data and the parent bill of materials. Display
 * properties prefixed DS look their values up on every read, using the row's Token.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions.Documents;
using CylaLia.ProcessForce.API.Tools;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    /// <summary>
    /// Enumeration goes through ChildBeansEnum, so foreach over this object yields the rows as
    /// IBillOfMaterialScraps.
    /// </summary>
    internal class BillOfMaterialScraps : ChildBeans, IBillOfMaterialScraps, IEnumerable<IBillOfMaterialScraps>
    {
        /// <summary>
        /// Every property below stores its value in FieldDictionary under a key equal to its own
        /// name, so renaming a property without its key breaks the lookup.
        /// </summary>
        public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
            set { FieldDictionary["LineId"].Value = value; }
        }

        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }

        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        public int U_Sequence
        {
            get { return FieldDictionary["U_Sequence"].Value; }
            set { FieldDictionary["U_Sequence"].Value = value; }
        }

        /// <summary>
        /// The ValueChanging and ValueChanged handlers match on the name "U_ItemCode", so this key
        /// has to stay in step with those switch cases.
        /// </summary>
        public string U_ItemCode
        {
            get { return FieldDictionary["U_ItemCode"].Value; }
            set { FieldDictionary["U_ItemCode"].Value = value; }
        }

        public string U_Description
        {
            get { return FieldDictionary["U_Description"].Value; }
            set { FieldDictionary["U_Description"].Value = value; }
        }

        public string U_Revision
        {
            get { return FieldDictionary["U_Revision"].Value; }
            set { FieldDictionary["U_Revision"].Value = value; }
        }

        public double U_Factor
        {
            get { return FieldDictionary["U_Factor"].Value; }
            set { FieldDictionary["U_Factor"].Value = value; }
        }

        public string U_FactorDescription
        {
            get { return FieldDictionary["U_FactorDescription"].Value; }
            set { FieldDictionary["U_FactorDescription"].Value = value; }
        }

        public double U_Quantity
        {
            get { return FieldDictionary["U_Quantity"].Value; }
            set { FieldDictionary["U_Quantity"].Value = value; }
        }

        public double U_Result
        {
            get { return FieldDictionary["U_Result"].Value; }
            set { FieldDictionary["U_Result"].Value = value; }
        }

        public double U_BatchResult
        {
            get { return FieldDictionary["U_BatchResult"].Value; }
            set { FieldDictionary["U_BatchResult"].Value = value; }
        }

        public string U_Formula
        {
            get { return FieldDictionary["U_Formula"].Value; }
            set { FieldDictionary["U_Formula"].Value = value; }
        }

        public string U_InventoryUoM
        {
            get { return FieldDictionary["U_InventoryUoM"].Value; }
            set { FieldDictionary["U_InventoryUoM"].Value = value; }
        }

        public ScrapType U_Type
        {
            get { return FieldDictionary["U_Type"].Value; }
            set { FieldDictionary["U_Type"].Value = value; }
        }

        public string U_IssueType
        {
            get { return FieldDictionary["U_IssueType"].Value; }
            set { FieldDictionary["U_IssueType"].Value = value; }
        }

        public string U_Remarks
        {
            get { return FieldDictionary["U_Remarks"].Value; }
            set { FieldDictionary["U_Remarks"].Value = value; }
        }

        public string U_WhsCode
        {
            get { return FieldDictionary["U_WhsCode"].Value; }
            set { FieldDictionary["U_WhsCode"].Value = value; }
        }

        public string U_OcrCode
        {
            get { return FieldDictionary["U_OcrCode"].Value; }
            set { FieldDictionary["U_OcrCode"].Value = value; }
        }

        public string U_OcrCode2
        {
            get { return FieldDictionary["U_OcrCode2"].Value; }
            set { FieldDictionary["U_OcrCode2"].Value = value; }
        }

        public string U_OcrCode3
        {
            get { return FieldDictionary["U_OcrCode3"].Value; }
            set { FieldDictionary["U_OcrCode3"].Value = value; }
        }

        public string U_OcrCode4
        {
            get { return FieldDictionary["U_OcrCode4"].Value; }
            set { FieldDictionary["U_OcrCode4"].Value = value; }
        }

        public string U_OcrCode5
        {
            get { return FieldDictionary["U_OcrCode5"].Value; }
            set { FieldDictionary["U_OcrCode5"].Value = value; }
        }

        public string U_Project
        {
            get { return FieldDictionary["U_Project"].Value; }
            set { FieldDictionary["U_Project"].Value = value; }
        }

        /// <summary>
        /// DefaultValue only records 100 as metadata; the getter still returns whatever
        /// FieldDictionary holds, and OnU_ItemCodeChanged sets the real value.
        /// </summary>
        [System.ComponentModel.DefaultValue(100d)]
        public double U_Yield
        {
            get { return FieldDictionary["U_Yield"].Value; }
            set { FieldDictionary["U_Yield"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(0d)]
        public double U_CostPrcnt
        {
            get { return FieldDictionary["U_CostPrcnt"].Value; }
            set { FieldDictionary["U_CostPrcnt"].Value = value; }
        }

        [System.ComponentModel.DefaultValue(CoproductScrapCostType.Standard)]
        public CoproductScrapCostType U_CostType
        {
            get { return FieldDictionary["U_CostType"].Value; }
            set { FieldDictionary["U_CostType"].Value = value; }
        }

        /// <summary>
        /// Read-only names for the cost-centre data source and its choose-from-list; "OcrCodeSDS"
        /// is the same name InitChild declares for OcrCodes.
        /// </summary>
        public string DistributionRuleUDS
        {
            get { return distributionRuleUDS; }
        }

        public string DistributionRuleCFLUID
        {
            get { return distributionRuleCFLUID; }
        }

        /// <summary>
        /// Each call returns a new ChildBeansEnum over this collection.
        /// </summary>
        public IEnumerator<IBillOfMaterialScraps> GetEnumerator()
        {
            return new ChildBeansEnum<IBillOfMaterialScraps>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private string distributionRuleUDS = "OcrCodeSDS";
        private string distributionRuleCFLUID = "CFLOcrCodeS";

        /// <summary>
        /// All three constructors only forward to ChildBeans; field registration happens later, in
        /// InitChild.
        /// </summary>
        public BillOfMaterialScraps(bool master, IUDOBean bean)
            : base(master, bean)
        {
        }

        public BillOfMaterialScraps(bool master)
            : base(master)
        {
        }

        public BillOfMaterialScraps(ChildBeans b)
            : base(b)
        {
        }

        /// <summary>
        /// CurrentPos counts from zero, so the row at position 0 shows as "1". InitChild registers
        /// this value as the dynamic field "RowNumDS".
        /// </summary>
        public string DsRowNum
        {
            get
            {
                return (CurrentPos + 1).ToString();
            }
        }

        /// <summary>
        /// Not stored: each read asks BillOfMaterial.GetItemName for the current U_ItemCode.
        /// </summary>
        public string DS_ItemName
        {
            get
            {
                return BillOfMaterial.GetItemName(Token, this.U_ItemCode);
            }
        }

        /// <summary>
        /// Stored copy of the joined cost-centre codes, bound to the "OcrCodeSDS" data source and
        /// refreshed by GetOcrCodes.
        /// </summary>
        public string OcrCodes
        {
            get { return FieldDictionary["OcrCodes"].Value; }
            set { FieldDictionary["OcrCodes"].Value = value; }
        }

        /// <summary>
        /// Joins the non-empty codes in order 1 to 5 with "; ", skipping blanks, so no separator
        /// ever leads or doubles. Example: U_OcrCode empty, U_OcrCode2 "A", U_OcrCode3 "B" gives
        /// "A; B". The result is also written to OcrCodes before it is returned.
        /// </summary>
        internal string GetOcrCodes()
        {
            var result = string.Empty;

            if (!string.IsNullOrEmpty(this.U_OcrCode))
            {
                result += this.U_OcrCode;
            }
            if (!string.IsNullOrEmpty(this.U_OcrCode2))
            {
                // The separator is added only when something has already been appended; otherwise
                // the code starts the string.
                if (!string.IsNullOrEmpty(result))
                {
                    result += "; " + this.U_OcrCode2;
                }
                else
                {
                    result += this.U_OcrCode2;
                }
            }
            if (!string.IsNullOrEmpty(this.U_OcrCode3))
            {
                if (!string.IsNullOrEmpty(result))
                {
                    result += "; " + this.U_OcrCode3;
                }
                else
                {
                    result += this.U_OcrCode3;
                }
            }
            if (!string.IsNullOrEmpty(this.U_OcrCode4))
            {
                if (!string.IsNullOrEmpty(result))
                {
                    result += "; " + this.U_OcrCode4;
                }
                else
                {
                    result += this.U_OcrCode4;
                }
            }
            if (!string.IsNullOrEmpty(this.U_OcrCode5))
            {
                if (!string.IsNullOrEmpty(result))
                {
                    result += "; " + this.U_OcrCode5;
                }
                else
                {
                    result += this.U_OcrCode5;
                }
            }
            // Saves the joined text so the bound OcrCodes field matches what the method returns.
            OcrCodes = result;
            return result;
        }


        /// <summary>
        /// Bound to the "scrapsUom" data source; OnU_ItemCodeChanged copies U_InventoryUoM into it.
        /// </summary>
        public string ItemUOM
        {
            get { return FieldDictionary["ItemUOM"].Value; }
            set { FieldDictionary["ItemUOM"].Value = value; }
        }

        /// <summary>
        /// Bound to "ScrNameDs"; OnU_ItemCodeChanged copies U_Description into it.
        /// </summary>
        public string ItemName
        {
            get { return FieldDictionary["ItemName"].Value; }
            set { FieldDictionary["ItemName"].Value = value; }
        }

        /// <summary>
        /// Bound to "ScpRevN"; OnU_ItemCodeChanged sets it to the description of the item's default
        /// revision.
        /// </summary>
        public string RevisionName
        {
            get { return FieldDictionary["RevisionName"].Value; }
            set { FieldDictionary["RevisionName"].Value = value; }
        }

        /// <summary>
        /// Registers the property-to-data-source names for the display fields, declares string data
        /// sources for the four stored display fields, names the row-number source, and attaches
        /// the change handlers. The handlers are attached here, so the checks below take effect
        /// only after this method has run.
        /// </summary>
        public override void InitChild()
        {
            List_DynamicFields.Add("DsRowNum", "RowNumDS");
            List_DynamicFields.Add("DSOcrCodes", "OcrCodeSDS");
            List_DynamicFields.Add("RevisionName", "ScpRevN");
            List_DynamicFields.Add("DS_ItemName", "ScrNameDs");
            List_DynamicFields.Add("DS_UoM", "scrapsUom");

            UDSDeclaration reviosionUDSDeclaration = new UDSDeclaration("RevisionName", "ScpRevN", typeof(string));
            UDSDeclaration.Add(reviosionUDSDeclaration);
            UDSDeclaration itemUOMUDSDeclaration = new UDSDeclaration("ItemUOM", "scrapsUom", typeof(string));
            UDSDeclaration.Add(itemUOMUDSDeclaration);
            UDSDeclaration itemNameUDSDeclaration = new UDSDeclaration("ItemName", "ScrNameDs", typeof(string));
            UDSDeclaration.Add(itemNameUDSDeclaration);
            UDSDeclaration ocrCodesUDSDeclaration = new UDSDeclaration("OcrCodes", "OcrCodeSDS", typeof(string));
            UDSDeclaration.Add(ocrCodesUDSDeclaration);
                        
            // Same name as the DsRowNum mapping above.
            RowNumUDS = "RowNumDS";

            ValueChanged += new PropertyChangedEventHandler(BillOfMaterialScraps_ValueChanged);
            ValueChanging += new PropertyChangingEventHandler(BillOfMaterialScraps_ValueChanging);
        }

        /// <summary>
        /// Dispatches a pending change to the check for that property. cancel starts false, so a
        /// property with no check always goes through.
        /// </summary>
        private void BillOfMaterialScraps_ValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool canel)
        {
            canel = false;
            switch (eventArgs.PropertyName)
            {
                case "U_ItemCode":
                    OnBeforeU_ItemCodeChanged(sender, eventArgs, out canel);
                    break;
                case "U_IssueType":
                    // Passes this rather than sender, unlike the other two cases.
                    OnBefore_IssueTypeChanged(this, eventArgs, out canel);
                    break;
                case "U_Revision":
                    OnBeforeU_RevisionChanged(sender, eventArgs, out canel);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// After a change, only U_ItemCode has follow-up work.
        /// </summary>
        private void BillOfMaterialScraps_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_ItemCode":
                    OnU_ItemCodeChanged(sender, eventArgs);
                    break;
            }
        }

        private void OnBeforeU_RevisionChanged(object sender, PropertyChangingEventArgs eventArgs, out bool cancel)
        {
            cancel = false;
            QueryManager QM = new QueryManager();
            QM.SimpleTableName = "@CT_PF_IDT1";
            QM.SetSimpleResultFields(new string[] { "U_Code" });
            QM.SetSimpleWhereFields(new string[] { "U_Code", "U_ParentItemCode" });
            if (QM.ExecuteSimpleParameters(Token, eventArgs.NewValue, U_ItemCode).RecordCount == 0)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_RevisionNotExists", eventArgs.NewValue, U_ItemCode), "CT_PF_BOM");
            }
        }

        /// <summary>
        /// Blocks an item change while the parent BillOfMaterial's RoutingsOperationInputOutput has
        /// any Scrap line whose U_BaseLine equals this row's U_LineNum. Those lines must be removed
        /// first. The cast assumes BaseUdo is a BillOfMaterial.
        /// </summary>
        private void OnBeforeU_ItemCodeChanged(object newValue, PropertyChangingEventArgs e, out bool cancel)
        {
            cancel = false;

            if ((BaseUdo as BillOfMaterial).RoutingsOperationInputOutput.Where(p => p.U_BaseLine == this.U_LineNum && p.U_ItemType == ManufacturingComponentType.Scrap).Count() > 0)
            {
                throw new UDOException("You must remove related I/O first", "CT_PF_BOM");
            }

        }

        /// <summary>
        /// Only a change from "M" to "B" is checked. It is refused by throwing when the item's
        /// manage type is "B" or "S". Any other pair, including a change back from "B" to "M",
        /// passes with cancel false.
        /// </summary>
        private void OnBefore_IssueTypeChanged(object newValue, PropertyChangingEventArgs e, out bool cancel)
        {
            var issueType = U_IssueType;
            if (issueType.Equals("M") && e.NewValue.Equals("B"))
            {
                var itemManageType = CylaLia.Core.DI.Tools.ItemUtils.GetItemManageType(Token, U_ItemCode);
                if (itemManageType.Equals("B") || itemManageType.Equals("S"))
                {
                    cancel = true;
                    throw new IssueMethodCannotBeChangedException("Issue type can't be change while item is managed by batch or serial type.");
                }
            }
            cancel = false;
        }

        /// <summary>
        /// Not stored: each read asks ItemUtils for the item's unit of measure.
        /// </summary>
        public string DS_UoM
        {
            get
            {
                return CylaLia.Core.DI.Tools.ItemUtils.GetItemUnitOfMesure(Token, U_ItemCode);
            }
        }

        /// <summary>
        /// Runs after U_ItemCode changes. Defaults are filled only when the item query returns
        /// exactly one row, so an unknown code leaves the other fields as they were. The yield step
        /// runs in every case.
        /// </summary>
        private void OnU_ItemCodeChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                QueryManager QS = new QueryManager();
                QS.SimpleTableName = "OITM";
                QS.SetSimpleResultFields(new string[] { "ItemName", "InvntryUom", "DfltWH", "IssueMthd", "Phantom"  });
                QS.SetSimpleWhereFields(new string[] { "ItemCode" });
                using (CTRecordset rs = QS.ExecuteSimpleParameters(Token, U_ItemCode))
                {
                    if (rs.RecordCount == 1)
                    {
                        // A phantom item is rejected before any field is written, so the row keeps
                        // its old values except the new item code.
                        if (IsPhantomItem((string)rs.Fields.Item("Phantom").Value))
                            throw new NotValidItemException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ManufacturingOrderItemIsPhantomException"));
                        rs.MoveFirst();
                        U_Description = rs.Fields.Item("ItemName").Value.ToString();
                        ItemName = U_Description;
                        U_InventoryUoM = rs.Fields.Item("InvntryUom").Value.ToString();
                        ItemUOM = U_InventoryUoM;
                        U_WhsCode = rs.Fields.Item("DfltWH").Value.ToString();
                        U_IssueType = rs.Fields.Item("IssueMthd").Value.ToString();
                        // A row that already has a sequence keeps it; otherwise it takes the
                        // highest U_Sequence plus 10, e.g. 30 becomes 40.
                        if (U_Sequence == 0)
                            U_Sequence = GetMaxValue<int>("U_Sequence") + 10;
                        string DefaultDscription;
                        // The revision is written through SetValueWithoutHandling rather than the
                        // U_Revision property, and its description goes into RevisionName.
                        FieldDictionary.SetValueWithoutHandling("U_Revision", GetDefaultRevision(U_ItemCode, out DefaultDscription));
                        RevisionName = DefaultDscription;
                        // The item's scrap formula has its "<sequence>" placeholder replaced by
                        // this row's sequence. This runs after the sequence step, so a newly
                        // assigned number, e.g. 40, is the one used.
                        var formula = CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetSpecificFormula(Token, U_ItemCode, FormulaType.ScrapFormula);
                        U_Formula = CreateDefaultFormulaHelper(formula, U_Sequence.ToString());
                        // Factor, quantity and result all restart at 1 for the new item.
                        U_Factor = 1;
                        U_Quantity = 1;
                        U_Result = 1;
                    }
                }
                // Yield follows the parent bill of materials unless the item is marked to ignore
                // yield, in which case it is fixed at 100.
                if (!ItemUtils.ItemDetails.IgnoreYieldForItem(Token, U_ItemCode))
                {
                    U_Yield = (BaseUdo as IBillOfMaterial).U_Yield;
                }
                else
                {
                    U_Yield = 100;

                }
               
            }
            catch (NotValidItemException ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Only the exact value "Y" counts as phantom; any other text returns false.
        /// </summary>
        private bool IsPhantomItem(string phantomValue)
        {
            if (phantomValue.Equals("Y"))
                return true;
            return false;
        }

        /// <summary>
        /// Returns the default revision code and passes its description out through Dscription.
        /// </summary>
        private string GetDefaultRevision(string itemCode, out string Dscription)
        {
            return ItemUtils.ItemDetails.GetDefaultRevisionForItem(Token, itemCode, out Dscription);
        }

        /// <summary>
        /// Same placeholder substitution as in OnU_ItemCodeChanged, but it starts from the
        /// company-wide default scrap formula instead of the item's own.
        /// </summary>
        private string CreateDefaultFormula(string sequence)
        {
            string DefaultformuleString = ProcessForceCompany.GetScrapsDefaultFormula(Token);
            return CreateDefaultFormulaHelper(DefaultformuleString, sequence);
        }

        /// <summary>
        /// Replaces every "&lt;sequence&gt;" in the template, e.g. "F(&lt;sequence&gt;)" with "20"
        /// becomes "F(20)".
        /// </summary>
        private string CreateDefaultFormulaHelper(string itemsDefaultFormula, string sequence)
        {
            return itemsDefaultFormula.Replace("<sequence>", sequence);
        }

        /// <summary>
        /// Builds a formula that multiplies this row's quantity and factor by the named child row's
        /// factor and quantity. For "Items" it also divides by the item's scrap percentage.
        /// Example: "Items", "10" gives
        /// "=U_Quantity()*U_Factor()*Items.U_Factor(10)*Items.U_Quantity(10)*100/(100-Items.U_ScrapPercentage(10))".
        /// Any other name gives a divisor of "100/(100)".
        /// </summary>
        public string CreateDefaultFormula(string childName, string sequence)
        {
            return "=U_Quantity()*U_Factor()*" + (childName == "Items" ? childName + ".U_Factor(" + sequence + ")*" + childName + ".U_Quantity(" + sequence + ")*100/(100-" + childName + ".U_ScrapPercentage(" + sequence + "))" : childName + ".U_Factor(" + sequence + ")*" + childName + ".U_Quantity(" + sequence + ")*100/(100)");
        }

        /// <summary>
        /// A row counts as filled exactly when it has an item code; other fields are ignored.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (!string.IsNullOrEmpty(this.U_ItemCode))
                return true;
            else
                return false;
        }

        /// <summary>
        /// When a row is added by a user rather than internally, and it has no item yet, it gets a
        /// sequence 10 above the current highest one. Internal additions keep whatever sequence
        /// they carry.
        /// </summary>
        public override void Added(UdoEventArguments e)
        {
            if (!e.Internal)
                if (!IsRowFilled())
                {
                    U_Sequence = GetMaxValue<int>("U_Sequence") + 10;
                }
        }
    }
}
