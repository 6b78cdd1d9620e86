using System;
using System.Collections.Generic;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    /// <summary>
    /// One line of the costed bill of materials kept with an item costing (CT_PF_ITC7). Its fields
    /// live in FieldDictionary; the displayed code is a user data source filled for the form.
    /// </summary>
    internal class ItemCostingCostedBomLines : ChildBeans, IItemCostingCostedBomLines
    {
        public ItemCostingCostedBomLines(bool master) : base(master)
        {
        }

        public ItemCostingCostedBomLines(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        public ItemCostingCostedBomLines(ChildBeans childBeans) : base(childBeans)
        {
        }

        /// <summary>
        /// Each property reads and writes FieldDictionary under its exact column name. The stored
        /// value must convert to the property's type at run time.
        /// </summary>
        public string Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }

        public int LineId { get => FieldDictionary["LineId"].Value; set => FieldDictionary["LineId"].Value = value; }

        public string Object { get => FieldDictionary["Object"].Value; set => FieldDictionary["Object"].Value = value; }

        public int LogInst { get => FieldDictionary["LogInst"].Value; set => FieldDictionary["LogInst"].Value = value; }

        public int U_LineLevel { get => FieldDictionary["U_LineLevel"].Value; set => FieldDictionary["U_LineLevel"].Value = value; }

        /// <summary>
        /// The attribute only records Undefined as the default; it assigns nothing. IsRowFilled
        /// treats an Undefined line as an empty row.
        /// </summary>
        [System.ComponentModel.DefaultValue(CostedBomLineType.Undefined)]
        public CostedBomLineType U_LineType { get => FieldDictionary["U_LineType"].Value; set => FieldDictionary["U_LineType"].Value = value; }

        public string U_Guid { get => FieldDictionary["U_Guid"].Value; set => FieldDictionary["U_Guid"].Value = value; }

        public string U_ParentGuid { get => FieldDictionary["U_ParentGuid"].Value; set => FieldDictionary["U_ParentGuid"].Value = value; }

        public string U_ParentBomGuid { get => FieldDictionary["U_ParentBomGuid"].Value; set => FieldDictionary["U_ParentBomGuid"].Value = value; }

        public string U_BomCode { get => FieldDictionary["U_BomCode"].Value; set => FieldDictionary["U_BomCode"].Value = value; }

        public string U_ParentBomCode { get => FieldDictionary["U_ParentBomCode"].Value; set => FieldDictionary["U_ParentBomCode"].Value = value; }

        public string U_BomItemType { get => FieldDictionary["U_BomItemType"].Value; set => FieldDictionary["U_BomItemType"].Value = value; }

        public string U_BomLineNo { get => FieldDictionary["U_BomLineNo"].Value; set => FieldDictionary["U_BomLineNo"].Value = value; }

        public string U_RtgLineNo { get => FieldDictionary["U_RtgLineNo"].Value; set => FieldDictionary["U_RtgLineNo"].Value = value; }

        public string U_OprLineNo { get => FieldDictionary["U_OprLineNo"].Value; set => FieldDictionary["U_OprLineNo"].Value = value; }

        public string U_SequenceNo { get => FieldDictionary["U_SequenceNo"].Value; set => FieldDictionary["U_SequenceNo"].Value = value; }

        public string U_ItemCode { get => FieldDictionary["U_ItemCode"].Value; set => FieldDictionary["U_ItemCode"].Value = value; }

        public string U_RtgCode { get => FieldDictionary["U_RtgCode"].Value; set => FieldDictionary["U_RtgCode"].Value = value; }

        public string U_OprCode { get => FieldDictionary["U_OprCode"].Value; set => FieldDictionary["U_OprCode"].Value = value; }

        public string U_RscCode { get => FieldDictionary["U_RscCode"].Value; set => FieldDictionary["U_RscCode"].Value = value; }

        public string U_RevCode { get => FieldDictionary["U_RevCode"].Value; set => FieldDictionary["U_RevCode"].Value = value; }

        public string U_WhsCode { get => FieldDictionary["U_WhsCode"].Value; set => FieldDictionary["U_WhsCode"].Value = value; }

        public double U_QuantityEx { get => FieldDictionary["U_QuantityEx"].Value; set => FieldDictionary["U_QuantityEx"].Value = value; }

        public string U_InventoryUoM { get => FieldDictionary["U_InventoryUoM"].Value; set => FieldDictionary["U_InventoryUoM"].Value = value; }

        public string U_RscTime { get => FieldDictionary["U_RscTime"].Value; set => FieldDictionary["U_RscTime"].Value = value; }

        public string U_RscTimeInSec { get => FieldDictionary["U_RscTimeInSec"].Value; set => FieldDictionary["U_RscTimeInSec"].Value = value; }

        public double U_RscTimeQty { get => FieldDictionary["U_RscTimeQty"].Value; set => FieldDictionary["U_RscTimeQty"].Value = value; }

        public string U_RscTimeRate { get => FieldDictionary["U_RscTimeRate"].Value; set => FieldDictionary["U_RscTimeRate"].Value = value; }

        public string U_CostingType { get => FieldDictionary["U_CostingType"].Value; set => FieldDictionary["U_CostingType"].Value = value; }

        public string U_CostingPriceListId { get => FieldDictionary["U_CostingPriceListId"].Value; set => FieldDictionary["U_CostingPriceListId"].Value = value; }

        public double U_ATLMaterialEx { get => FieldDictionary["U_ATLMaterialEx"].Value; set => FieldDictionary["U_ATLMaterialEx"].Value = value; }

        public double U_ATLResourcesEx { get => FieldDictionary["U_ATLResourcesEx"].Value; set => FieldDictionary["U_ATLResourcesEx"].Value = value; }

        public double U_ATLFixOHEx { get => FieldDictionary["U_ATLFixOHEx"].Value; set => FieldDictionary["U_ATLFixOHEx"].Value = value; }

        public double U_ATLVarOHEx { get => FieldDictionary["U_ATLVarOHEx"].Value; set => FieldDictionary["U_ATLVarOHEx"].Value = value; }

        public double U_ATLTotalEx { get => FieldDictionary["U_ATLTotalEx"].Value; set => FieldDictionary["U_ATLTotalEx"].Value = value; }

        public double U_LLMaterialEx { get => FieldDictionary["U_LLMaterialEx"].Value; set => FieldDictionary["U_LLMaterialEx"].Value = value; }

        public double U_LLResourcesEx { get => FieldDictionary["U_LLResourcesEx"].Value; set => FieldDictionary["U_LLResourcesEx"].Value = value; }

        public double U_LLFixOHEx { get => FieldDictionary["U_LLFixOHEx"].Value; set => FieldDictionary["U_LLFixOHEx"].Value = value; }

        public double U_LLVarOHEx { get => FieldDictionary["U_LLVarOHEx"].Value; set => FieldDictionary["U_LLVarOHEx"].Value = value; }

        public double U_LLTotalEx { get => FieldDictionary["U_LLTotalEx"].Value; set => FieldDictionary["U_LLTotalEx"].Value = value; }

        public double U_CAMaterialEx { get => FieldDictionary["U_CAMaterialEx"].Value; set => FieldDictionary["U_CAMaterialEx"].Value = value; }

        public double U_CAResourcesEx { get => FieldDictionary["U_CAResourcesEx"].Value; set => FieldDictionary["U_CAResourcesEx"].Value = value; }

        public double U_CAFixOHEx { get => FieldDictionary["U_CAFixOHEx"].Value; set => FieldDictionary["U_CAFixOHEx"].Value = value; }

        public double U_CAVarOHEx { get => FieldDictionary["U_CAVarOHEx"].Value; set => FieldDictionary["U_CAVarOHEx"].Value = value; }

        public double U_CATotalEx { get => FieldDictionary["U_CATotalEx"].Value; set => FieldDictionary["U_CATotalEx"].Value = value; }

        public double U_TCMaterialEx { get => FieldDictionary["U_TCMaterialEx"].Value; set => FieldDictionary["U_TCMaterialEx"].Value = value; }

        public double U_TCResourcesEx { get => FieldDictionary["U_TCResourcesEx"].Value; set => FieldDictionary["U_TCResourcesEx"].Value = value; }

        public double U_TCFixOHEx { get => FieldDictionary["U_TCFixOHEx"].Value; set => FieldDictionary["U_TCFixOHEx"].Value = value; }

        public double U_TCVarOHEx { get => FieldDictionary["U_TCVarOHEx"].Value; set => FieldDictionary["U_TCVarOHEx"].Value = value; }

        public double U_TCTotalEx { get => FieldDictionary["U_TCTotalEx"].Value; set => FieldDictionary["U_TCTotalEx"].Value = value; }

        public string DS_DisplayedCode { get => FieldDictionary["DS_DisplayedCode"].Value; set => FieldDictionary["DS_DisplayedCode"].Value = value; }

        /// <summary>
        /// Hides the base enumerator, so foreach over this type yields IItemCostingCostedBomLines.
        /// </summary>
        public new IEnumerator<IItemCostingCostedBomLines> GetEnumerator()
        {
            return new ChildBeansEnum<IItemCostingCostedBomLines>(this);
        }

        /// <summary>
        /// The non-generic enumerator goes through the same typed enumerator.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public override void InitChild()
        {
            // The declaration is added before base.InitChild runs. Its name must match the
            // DS_DisplayedCode key the property reads.
            UDSDeclaration.Add(new UDSDeclaration("DS_DisplayedCode", "ITC7_DCode", typeof(string)));
            base.InitChild();
        }

        /// <summary>
        /// A row counts as filled once its line type is anything other than Undefined.
        /// </summary>
        public override bool IsRowFilled()
        {
            return U_LineType != CostedBomLineType.Undefined;
        }

        /// <summary>
        /// The code the line shows: the item, routing, operation or resource code, or the name of a
        /// resource time, indented by two thin spaces (U+2009) per level as the costed bill of
        /// materials shows it; time lines sit one step deeper than their resource.
        /// </summary>
        internal string GetDisplayedCode()
        {
            string displayedCode = "";
            bool isTimericResource = false;
            // Types not listed, Undefined among them, leave the code empty, so only the
            // indentation is returned.
            switch (U_LineType)
            {
                case CostedBomLineType.FinalGood:
                case CostedBomLineType.SemiGood:
                case CostedBomLineType.RawMaterial:
                case CostedBomLineType.Coproduct:
                case CostedBomLineType.Scrap:
                    displayedCode = U_ItemCode;
                    break;
                case CostedBomLineType.Routing:
                    displayedCode = U_RtgCode;
                    break;
                case CostedBomLineType.Operation:
                    displayedCode = U_OprCode;
                    break;
                case CostedBomLineType.Resource:
                    displayedCode = U_RscCode;
                    break;
                // Time lines show a translated name instead of a code and are indented one level
                // past their resource.
                case CostedBomLineType.ResourceQueueTime:
                    displayedCode = Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_QueueTimeName");
                    isTimericResource = true;
                    break;
                case CostedBomLineType.ResourceSetupTime:
                    displayedCode = Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_SetupTimeName");
                    isTimericResource = true;
                    break;
                case CostedBomLineType.ResourceRunTime:
                    displayedCode = Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_RunTimeName");
                    isTimericResource = true;
                    break;
                case CostedBomLineType.ResourceStockTime:
                    displayedCode = Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_StockTimeName");
                    isTimericResource = true;
                    break;
            }
            // A negative level is clamped to 0, and one level is always added, so even the top
            // line is indented. For example, a level-2 resource has depth 3 and gets 6 thin
            // spaces, and its run time line has depth 4 and gets 8.
            int depth = 1 + Math.Max(U_LineLevel, 0) + (isTimericResource ? 1 : 0);
            return new string('\u2009', 2 * depth) + displayedCode;
        }
    }
}
