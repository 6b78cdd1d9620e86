/*
 * Holds the phantom lines of a bill of materials as a child row collection, with each property
 * reading and writing a same-named entry of FieldDictionary. InitChild registers display fields
 * and UDS mappings, then hooks the ValueChanging and ValueChanged events to the handlers below.
 * Before U_ItemCode changes, the handler throws if routing I/O rows still reference this line as a
 * phantom. After it changes, the handler fills in the description, sequence, formula, unit of
 * measure, default revision, quantity and factor. A new revision must exist for the current item
 * in @CT_PF_IDT1, and Added gives new blank rows the next sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.Core.Translations;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    class BillOfMaterialPhantoms : ChildBeans, IBillOfMaterialPhantoms
    {
        public string Code { get { return FieldDictionary["Code"].Value; } set { FieldDictionary["Code"].Value = value; } }
        public int LineId { get { return FieldDictionary["LineId"].Value; } set { FieldDictionary["LineId"].Value = value; } }
        public string Object { get { return FieldDictionary["Object"].Value; } set { FieldDictionary["Object"].Value = value; } }
        public int LogInst { get { return FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }
        public string U_Revision { get { return FieldDictionary["U_Revision"].Value; } set { FieldDictionary["U_Revision"].Value = value; } }
        public int U_Sequence { get { return FieldDictionary["U_Sequence"].Value; } set { FieldDictionary["U_Sequence"].Value = value; } }
        public string U_ItemCode { get { return FieldDictionary["U_ItemCode"].Value; } set { FieldDictionary["U_ItemCode"].Value = value; } }
        public string U_Description { get { return FieldDictionary["U_Description"].Value; } set { FieldDictionary["U_Description"].Value = value; } }
        public double U_Factor { get { return FieldDictionary["U_Factor"].Value; } set { FieldDictionary["U_Factor"].Value = value; } }
        public string U_FactorDescription { get { return FieldDictionary["U_FactorDescription"].Value; } set { FieldDictionary["U_FactorDescription"].Value = value; } }
        public double U_Quantity { get { return FieldDictionary["U_Quantity"].Value; } set { FieldDictionary["U_Quantity"].Value = value; } }
        public double U_Result { get { return FieldDictionary["U_Result"].Value; } set { FieldDictionary["U_Result"].Value = value; } }
        public double U_BatchResult { get { return FieldDictionary["U_BatchResult"].Value; } set { FieldDictionary["U_BatchResult"].Value = value; } }
        public string U_Formula { get { return FieldDictionary["U_Formula"].Value; } set { FieldDictionary["U_Formula"].Value = value; } }
        public string U_InventoryUoM { get { return FieldDictionary["U_InventoryUoM"].Value; } set { FieldDictionary["U_InventoryUoM"].Value = value; } }
        public string U_Remarks { get { return FieldDictionary["U_Remarks"].Value; } set { FieldDictionary["U_Remarks"].Value = value; } }

        #region Calculated Fields

        /// <summary>
        /// Recomputed by a lookup on every read from the current U_ItemCode, so it is never stored
        /// and changes as soon as the item code does.
        /// </summary>
        public string DS_UoM => ItemUtils.GetItemUnitOfMesure(Token, U_ItemCode);
        public string DS_ItemName => BillOfMaterial.GetItemName(Token, U_ItemCode);

        #endregion Calculated Fields

        /// <summary>
        /// Walks the rows of this collection through ChildBeansEnum, typed as the phantom
        /// interface.
        /// </summary>
        public IEnumerator<IBillOfMaterialPhantoms> GetEnumerator()
        {
            return new ChildBeansEnum<IBillOfMaterialPhantoms>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        public BillOfMaterialPhantoms(bool master, IUDOBean bean) : base(master, bean) { }
        public BillOfMaterialPhantoms(bool master) : base(master) { }
        public BillOfMaterialPhantoms(ChildBeans b) : base(b) { }

        /// <summary>
        /// One-based display number taken from the cursor position, so the row at CurrentPos 0
        /// shows "1".
        /// </summary>
        public string DsRowNum => (CurrentPos + 1).ToString();
        public string ItemUOM { get { return FieldDictionary["ItemUOM"].Value; } set { FieldDictionary["ItemUOM"].Value = value; } }

        public string RevisionName { get { return FieldDictionary["RevisionName"].Value; } set { FieldDictionary["RevisionName"].Value = value; } }

        public string ItemName { get { return FieldDictionary["ItemName"].Value; } set { FieldDictionary["ItemName"].Value = value; } }

        #region UDS
        /// <summary>
        /// Maps properties to UDS names; DS_UoM and ItemUOM both use "wipItemUom", and DS_ItemName
        /// and ItemName both use "PhmNameDs". Each call subscribes the two handlers again, so a
        /// second call would make every change run them twice.
        /// </summary>
        public override void InitChild()
        {
            List_DynamicFields.Add("DsRowNum", "RowNumDP");
            List_DynamicFields.Add("DS_ItemName", "PhmNameDs");
            List_DynamicFields.Add("DS_UoM", "wipItemUom");

            UDSDeclaration declaration = new UDSDeclaration("ItemUOM", "wipItemUom", typeof(string));
            UDSDeclaration.Add(declaration);
            UDSDeclaration declarationItemName = new UDSDeclaration("ItemName", "PhmNameDs", typeof(string));
            UDSDeclaration.Add(declarationItemName);
            UDSDeclaration declarationRevisionName = new UDSDeclaration("RevisionName", "PhaRevN", typeof(string));
            UDSDeclaration.Add(declarationRevisionName);
            RowNumUDS = "RowNumDP";
            this.ValueChanged += BillOfMaterialPhantoms_ValueChanged;
            this.ValueChanging += BillOfMaterialPhantoms_ValueChanging;
        }

        /// <summary>
        /// Routes pre-change checks by property name; only U_ItemCode and U_Revision have checks,
        /// and any other property passes with cancel left false.
        /// </summary>
        private void BillOfMaterialPhantoms_ValueChanging(object sender, PropertyChangingEventArgs eventArgs, out bool canel)
        {
            canel = false;
            switch (eventArgs.PropertyName)
            {
                case "U_ItemCode":
                    OnBeforeU_ItemCodeChanged(sender, eventArgs, out canel);
                    break;
                case "U_Revision":
                    OnBeforeU_RevisionChanged(sender, eventArgs, out canel);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only U_ItemCode has follow-up work after a change; other properties are ignored here.
        /// </summary>
        private void BillOfMaterialPhantoms_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_ItemCode":
                    OnU_ItemCodeChanged(sender, eventArgs);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Blocks the change by throwing rather than by setting cancel. It throws when any
        /// RoutingsOperationInputOutput row of the owning BillOfMaterial has U_BaseLine equal to
        /// this row's U_LineNum and the Phantom item type.
        /// </summary>
        private void OnBeforeU_ItemCodeChanged(object sender, PropertyChangingEventArgs e, out bool cancel)
        {
            cancel = false;
            if ((BaseUdo as BillOfMaterial).RoutingsOperationInputOutput.Where(p => p.U_BaseLine == U_LineNum && p.U_ItemType == ManufacturingComponentType.Phantom).Count() > 0)
            {
                throw new UDOException("You must remove related I/O first", "CT_PF_BOM");
            }
        }

        /// <summary>
        /// The order matters: the sequence must be settled before the formula, because the formula
        /// text embeds it. A sequence of 0 becomes the largest existing U_Sequence plus 10, so a
        /// maximum of 30 gives 40, while a non-zero sequence is kept. The revision is written with
        /// SetValueWithoutHandling, so the revision check in OnBeforeU_RevisionChanged does not run
        /// for the default revision.
        /// </summary>
        private void OnU_ItemCodeChanged(object sender, PropertyChangedEventArgs e)
        {
            U_Description = ItemUtils.GetItemName(Token, U_ItemCode);
            ItemName = U_Description;
            if (U_Sequence == 0) U_Sequence = GetMaxValue<int>("U_Sequence") + 10;
            var s = CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetSpecificFormula(Token, U_ItemCode, FormulaType.PhantomFormula);
            U_Formula = CreateDefaultFormulaHelper(s, U_Sequence.ToString());
            U_InventoryUoM = ItemUtils.GetItemUnitOfMesure(Token, U_ItemCode);
            string name;
            FieldDictionary.SetValueWithoutHandling("U_Revision", CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetDefaultRevisionForItem(Token, U_ItemCode, out name));
            RevisionName = name;
            ItemUOM = U_InventoryUoM;

            // Any quantity or factor typed for the previous item is reset to 1 whenever the item
            // code changes.
            U_Quantity = 1; U_Factor = 1;
        }

        private void OnBeforeU_RevisionChanged(object sender, PropertyChangingEventArgs eventArgs, out bool cancel)
        {
            cancel = false;
            var qm = new QueryManager();

            qm.SimpleTableName = "@CT_PF_IDT1";
            qm.SetSimpleResultFields(new[] { "U_Code" });
            qm.SetSimpleWhereFields(new[] { "U_Code", "U_ParentItemCode" });

            var qa = qm.ExecuteSimpleParameters(Token, eventArgs.NewValue, U_ItemCode);
            if (qa.RecordCount == 0)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_RevisionNotExists", eventArgs.NewValue, U_ItemCode), "CT_PF_BOM");
            }
        }

        /// <summary>
        /// Uses the company-wide phantom default formula instead of an item-specific one, with the
        /// same placeholder substitution.
        /// </summary>
        private string CreateDefaultFormula(string sequence)
        {
            var s = ProcessForceCompany.GetPhantomsDefaultFormula(Token);
            return CreateDefaultFormulaHelper(s, sequence);
        }

        /// <summary>
        /// Replaces every "&lt;sequence&gt;" placeholder. For example, "Q(&lt;sequence&gt;)" with
        /// sequence "20" becomes "Q(20)".
        /// </summary>
        private string CreateDefaultFormulaHelper(string itemsDefaultFormula, string sequence)
        {
            return itemsDefaultFormula.Replace("<sequence>", sequence);
        }

        /// <summary>
        /// For "Items" with sequence "10", the result is
        /// "=U_Quantity()*U_Factor()*Items.U_Factor(10)*Items.U_Quantity(10)*100/(100-Items.U_ScrapPercentage(10))",
        /// which grosses the quantity up for scrap. Any other child name ends in "*100/(100)",
        /// which leaves the product unchanged.
        /// </summary>
        public string CreateDefaultFormula(string childName, string sequence)
        {
            if (childName == "Items")
                return "=U_Quantity()*U_Factor()*" + childName + ".U_Factor(" + sequence + ")*" + childName + ".U_Quantity(" + sequence + ")*100/(100-" + childName + ".U_ScrapPercentage(" + sequence + "))";
            else
                return "=U_Quantity()*U_Factor()*" + childName + ".U_Factor(" + sequence + ")*" + childName + ".U_Quantity(" + sequence + ")*100/(100)";
        }
        #endregion UDS

        /// <summary>
        /// A row counts as filled only when it has a non-empty item code; the other fields are not
        /// checked.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(U_ItemCode);
        }

        /// <summary>
        /// When an empty row is added from outside (not Internal), it gets the largest existing
        /// U_Sequence plus 10. Internal adds and rows that already have an item code keep their
        /// sequence.
        /// </summary>
        [Log]
        public override void Added(UdoEventArguments e)
        {
            if (!e.Internal && !this.IsRowFilled())
                U_Sequence = GetMaxValue<int>("U_Sequence") + 10;
        }
    }
}
