/*
 * Exposes the header fields of a costed bill of materials master-data record as typed properties
 * that read and write through FieldDictionary, with one child line collection registered under
 * "CT_PF_CBM1". When a record is added, a code is generated, copied into Code and Name, and then
 * the item, revision and cost category are checked. An update runs the same checks without
 * generating a new code. FillAllUserDataSource builds an indented display label for each line from
 * its line type and level. It does this by calling GetDisplayedCode, which uses the four
 * translated time labels held in fields.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Documents.Costing.CostedBillOfMaterials
{
    internal class CostedBillOfMaterials : UDOBean, ICostedBillOfMaterials
    {
        /// <summary>
        /// These four labels are translated once when the instance is built and become the
        /// displayed code for the four time-based resource line types.
        /// </summary>
        private string QueueTimeName = Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_QueueTimeName");
        private string RunTimeName = Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_RunTimeName");
        private string SetupTimeName = Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_SetupTimeName");
        private string StockTimeName = Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_StockTimeName");
        public CostedBillOfMaterials()
        {
            // The constructor sets the record type, object code and table. It keys Childs and
            // ChildDictionary by the same "CT_PF_CBM1" string. Lines reads Childs with that string
            // too, so all three must stay identical.
            NewMechanism = true;
            DocumentType = UDOTypes.MasterData;
            UDOCode = "CT_PF_CostedBom";
            TableName = "CT_PF_OCBM";
            Childs = new Dictionary<string, ChildBeans>(1)
            {
                {"CT_PF_CBM1", new Line(true,this)},
            };
            ChildDictionary = new Dictionary<string, string>(1)
            {
                {"CT_PF_CBM1", "CT_PF_CBM1"},
            };
            // No dynamic fields are declared for this object, so the dictionary starts and stays
            // empty here.
            List_DynamicFields = new Dictionary<string, string>(1) { };
        }

        public string Code
        {
            get => FieldDictionary["Code"].Value;
            set => FieldDictionary["Code"].Value = value;
        }

        public string Name
        {
            get => FieldDictionary["Name"].Value;
            set => FieldDictionary["Name"].Value = value;
        }

        /// <summary>
        /// DocEntry, Canceled and Transfered have only getters, so callers can read them but this
        /// class offers no way to set them.
        /// </summary>
        public int DocEntry
        {
            get => FieldDictionary["DocEntry"].Value;
        }

        public string Canceled
        {
            get => FieldDictionary["Canceled"].Value;
        }

        public string Object
        {
            get => FieldDictionary["Object"].Value;
            set => FieldDictionary["Object"].Value = value;
        }

        public int LogInst
        {
            get => FieldDictionary["LogInst"].Value;
            set => FieldDictionary["LogInst"].Value = value;
        }

        public int UserSign
        {
            get => FieldDictionary["UserSign"].Value;
            set => FieldDictionary["UserSign"].Value = value;
        }

        public string Transfered
        {
            get => FieldDictionary["Transfered"].Value;
        }

        public DateTime CreateDate
        {
            get => FieldDictionary["CreateDate"].Value;
            set => FieldDictionary["CreateDate"].Value = value;
        }

        [TimeType]
        public DateTime CreateTime
        {
            get => FieldDictionary["CreateTime"].Value;
            set => FieldDictionary["CreateTime"].Value = value;
        }

        public DateTime UpdateDate
        {
            get => FieldDictionary["UpdateDate"].Value;
            set => FieldDictionary["UpdateDate"].Value = value;
        }

        [TimeType]
        public DateTime UpdateTime
        {
            get => FieldDictionary["UpdateTime"].Value;
            set => FieldDictionary["UpdateTime"].Value = value;
        }

        public string DataSource
        {
            get => FieldDictionary["DataSource"].Value;
            set => FieldDictionary["DataSource"].Value = value;
        }

        public string U_ItemCode
        {
            get => FieldDictionary["U_ItemCode"].Value;
            set => FieldDictionary["U_ItemCode"].Value = value;
        }

        public string U_RevCode
        {
            get => FieldDictionary["U_RevCode"].Value;
            set => FieldDictionary["U_RevCode"].Value = value;
        }

        public string U_WhsCode
        {
            get => FieldDictionary["U_WhsCode"].Value;
            set => FieldDictionary["U_WhsCode"].Value = value;
        }

        public string U_RtgCode
        {
            get => FieldDictionary["U_RtgCode"].Value;
            set => FieldDictionary["U_RtgCode"].Value = value;
        }

        public string U_CostCategoryCode
        {
            get => FieldDictionary["U_CostCategoryCode"].Value;
            set => FieldDictionary["U_CostCategoryCode"].Value = value;
        }

        public double U_Quantity
        {
            get => FieldDictionary["U_Quantity"].Value;
            set => FieldDictionary["U_Quantity"].Value = value;
        }

        public double U_BatchSize
        {
            get => FieldDictionary["U_BatchSize"].Value;
            set => FieldDictionary["U_BatchSize"].Value = value;
        }

        public double U_CCBatchSize
        {
            get => FieldDictionary["U_CCBatchSize"].Value;
            set => FieldDictionary["U_CCBatchSize"].Value = value;
        }

        public double U_Yield
        {
            get => FieldDictionary["U_Yield"].Value;
            set => FieldDictionary["U_Yield"].Value = value;
        }

        public YesNoType U_UseRealRMCosts
        {
            get => FieldDictionary["U_UseRealRMCosts"].Value;
            set => FieldDictionary["U_UseRealRMCosts"].Value = value;
        }

        public YesNoType U_UseFGBatchSize
        {
            get => FieldDictionary["U_UseFGBatchSize"].Value;
            set => FieldDictionary["U_UseFGBatchSize"].Value = value;
        }

        public YesNoType U_UseCPCosts
        {
            get => FieldDictionary["U_UseCPCosts"].Value;
            set => FieldDictionary["U_UseCPCosts"].Value = value;
        }

        public YesNoType U_UseSCCosts
        {
            get => FieldDictionary["U_UseSCCosts"].Value;
            set => FieldDictionary["U_UseSCCosts"].Value = value;
        }

        public double U_TCMaterial
        {
            get => FieldDictionary["U_TCMaterial"].Value;
            set => FieldDictionary["U_TCMaterial"].Value = value;
        }

        public double U_TCResources
        {
            get => FieldDictionary["U_TCResources"].Value;
            set => FieldDictionary["U_TCResources"].Value = value;
        }

        public double U_TCFixedOH
        {
            get => FieldDictionary["U_TCFixedOH"].Value;
            set => FieldDictionary["U_TCFixedOH"].Value = value;
        }

        public double U_TCVariableOH
        {
            get => FieldDictionary["U_TCVariableOH"].Value;
            set => FieldDictionary["U_TCVariableOH"].Value = value;
        }

        public double U_TCTotal
        {
            get => FieldDictionary["U_TCTotal"].Value;
            set => FieldDictionary["U_TCTotal"].Value = value;
        }

        public double U_TCMaterialPrct
        {
            get => FieldDictionary["U_TCMaterialPrct"].Value;
            set => FieldDictionary["U_TCMaterialPrct"].Value = value;
        }

        public double U_TCResourcesPrct
        {
            get => FieldDictionary["U_TCResourcesPrct"].Value;
            set => FieldDictionary["U_TCResourcesPrct"].Value = value;
        }

        public double U_TCFixedOHPrct
        {
            get => FieldDictionary["U_TCFixedOHPrct"].Value;
            set => FieldDictionary["U_TCFixedOHPrct"].Value = value;
        }

        public double U_TCVariableOHPrct
        {
            get => FieldDictionary["U_TCVariableOHPrct"].Value;
            set => FieldDictionary["U_TCVariableOHPrct"].Value = value;
        }

        public string U_Remarks
        {
            get => FieldDictionary["U_Remarks"].Value;
            set => FieldDictionary["U_Remarks"].Value = value;
        }

        /// <summary>
        /// The getter casts the current child with "as", so it yields null rather than throwing
        /// when that child is not an ILine. The setter replaces the current child of the
        /// collection.
        /// </summary>
        public ILine Lines
        {
            get => Childs["CT_PF_CBM1"].CurrentChild as ILine;
            set => Childs["CT_PF_CBM1"].CurrentChild = value;
        }

        /// <summary>
        /// The form argument is not used. Each element of Lines is cast to Line by the foreach, and
        /// its DS_DisplayedCode is overwritten with a freshly computed label, so calling this again
        /// only recomputes the labels.
        /// </summary>
        public override void FillAllUserDataSource(Form frm)
        {
            foreach (Line line in Lines)
            {
                line.DS_DisplayedCode = GetDisplayedCode(line);
            }
        }

        /// <summary>
        /// Generate runs before Validate, so Code and Name are already assigned when a validation
        /// exception stops the add. base.BeforeAdd is reached only when both steps finish without
        /// throwing.
        /// </summary>
        protected override bool BeforeAdd()
        {
            Generate();
            Validate();
            return base.BeforeAdd();
        }

        /// <summary>
        /// No code is generated on update, so Code and Name keep the values they were given when
        /// the record was added.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            Validate();
            return base.BeforeUpdate();
        }

        /// <summary>
        /// The fields are checked in a fixed order: item, revision, then cost category. The first
        /// empty or null one throws a UDOException, so only one missing field is reported per
        /// attempt.
        /// </summary>
        private void Validate()
        {
            if (string.IsNullOrEmpty(U_ItemCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CostedBillOfMaterialsUdo_ItemCodeIsNotDefined"), UDOCode);
            }

            if (string.IsNullOrEmpty(U_RevCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CostedBillOfMaterialsUdo_RevisionCodeIsNotDefined"), UDOCode);
            }

            if (string.IsNullOrEmpty(U_CostCategoryCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CostedBillOfMaterialsUdo_CostCategoryCodeIsNotDefined"), UDOCode);
            }
        }

        private void Generate()
        {
            // The generator is built for this table and called with the current Token. A null or
            // empty result aborts the add with a UDOException before any field is changed.
            string code = new CodeGenerator(TableName).GenerateCode(Token);

            if (string.IsNullOrEmpty(code))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), UDOCode);
            }

            // Name is set to the same generated value as Code.
            Code = code;
            Name = code;
        }

        /// <summary>
        /// The text is picked by line type. Item-based types show the item code, while routing,
        /// operation and resource lines show their own codes. The four time types show a translated
        /// label and set isTimericResource. A type not listed in the switch keeps an empty string
        /// but still receives the padding below.
        /// </summary>
        private string GetDisplayedCode(Line line)
        {
            string displayedCode = "";
            bool isTimericResource = false;
            switch (line.U_LineType)
            {
                case LineType.FinalGood:
                case LineType.SemiGood:
                case LineType.RawMaterial:
                case LineType.Coproduct:
                case LineType.Scrap:
                   displayedCode = line.U_ItemCode;
                    break;
                case LineType.Routing:
                   displayedCode = line.U_RtgCode;
                    break;
                case LineType.Operation:
                   displayedCode = line.U_OprCode;
                    break;
                case LineType.Resource:
                   displayedCode = line.U_RscCode;
                    break;
                case LineType.ResourceQueueTime:
                   displayedCode = QueueTimeName;
                    isTimericResource = true;
                    break;
                case LineType.ResourceSetupTime:
                   displayedCode = SetupTimeName;
                    isTimericResource = true;
                    break;
                case LineType.ResourceRunTime:
                  displayedCode = RunTimeName;
                    isTimericResource = true;
                    break;
                case LineType.ResourceStockTime:
                   displayedCode = StockTimeName;
                    isTimericResource = true;
                    break;

            }
           
           
            // One unit of indentation is two thin spaces (U+2009). Every label gets one base unit,
            // then one more per U_LineLevel, then one extra if it is a time line. For example, a
            // raw material at level 0 gets 1 unit, which is 2 thin spaces. A queue-time line at
            // level 2 gets 1 + 2 + 1 = 4 units, which is 8 thin spaces before the label.
            displayedCode = String.Format("\u2009\u2009{0}",displayedCode);
            // A level of zero or below adds no units, because the loop body never runs.
            for (int i = 0; i < line.U_LineLevel; i++)
            {
                displayedCode = String.Format("\u2009\u2009{0}",displayedCode);
            }

            // The extra unit places a time row one step deeper than a resource row at the same
            // level. This makes each time row read as nested under its resource.
            if (isTimericResource)
            {
                displayedCode = string.Format("\u2009\u2009{0}", displayedCode);
            }
            return displayedCode;
        }
    }
}
