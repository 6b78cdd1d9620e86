/*
 * Holds the phantom lines of a manufacturing order as a row collection, where each property reads
 * or writes the current row through FieldDictionary by field name. InitChild hooks ValueChanged,
 * so a change of U_ItemCode runs a handler that looks the item up in OITM. When exactly one item
 * matches, the handler fills in the description, unit of measure, type, issue type, revision and
 * formula, and resets factor, quantity and result to 1. Sequence numbers are given out as the
 * current maximum plus 10, both in that handler and when a user adds an empty row. Clone moves
 * through every row to zero the actual quantity.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    /// <summary>
    /// Represents a collection of manufacturing order phantoms.
    /// </summary>
    internal class ManufacturingOrderPhantoms : ChildBeans, IManufacturingOrderPhantoms
    {
        /// <summary>
        /// The constructors only forward their arguments to ChildBeans and add no setup of their
        /// own.
        /// </summary>
        public ManufacturingOrderPhantoms(bool master) : base(master) { }

        public ManufacturingOrderPhantoms(ChildBeans childBeans) : base(childBeans) { }

        public ManufacturingOrderPhantoms(bool master, UDOBean bean) : base(master, bean) { }

        /// <summary>
        /// DocEntry, LineId, VisOrder and Object have no setters, so this class exposes them
        /// read-only.
        /// </summary>
        public int DocEntry => FieldDictionary["DocEntry"].Value;

        public int LineId => FieldDictionary["LineId"].Value;

        public int VisOrder => FieldDictionary["VisOrder"].Value;

        public string Object => FieldDictionary["Object"].Value;

        public int LogInst
        {
            get => FieldDictionary["LogInst"].Value;
            set => FieldDictionary["LogInst"].Value = value;
        }

        public int U_Sequence
        {
            get => FieldDictionary["U_Sequence"].Value;
            set => FieldDictionary["U_Sequence"].Value = value;
        }

        public string U_ItemCode
        {
            get => FieldDictionary["U_ItemCode"].Value;
            set => FieldDictionary["U_ItemCode"].Value = value;
        }

        public string U_Description
        {
            get => FieldDictionary["U_Description"].Value;
            set => FieldDictionary["U_Description"].Value = value;
        }

        public double U_Factor
        {
            get => FieldDictionary["U_Factor"].Value;
            set => FieldDictionary["U_Factor"].Value = value;
        }

        public string U_FactorDescription
        {
            get => FieldDictionary["U_FactorDescription"].Value;
            set => FieldDictionary["U_FactorDescription"].Value = value;
        }

        public double U_Quantity
        {
            get => FieldDictionary["U_Quantity"].Value;
            set => FieldDictionary["U_Quantity"].Value = value;
        }

        public double U_Result
        {
            get => FieldDictionary["U_Result"].Value;
            set => FieldDictionary["U_Result"].Value = value;
        }

        public double U_BatchResult
        {
            get => FieldDictionary["U_BatchResult"].Value;
            set => FieldDictionary["U_BatchResult"].Value = value;
        }

        public string U_Formula
        {
            get => FieldDictionary["U_Formula"].Value;
            set => FieldDictionary["U_Formula"].Value = value;
        }

        public string U_InventoryUoM
        {
            get => FieldDictionary["U_InventoryUoM"].Value;
            set => FieldDictionary["U_InventoryUoM"].Value = value;
        }

        public string U_Type
        {
            get => FieldDictionary["U_Type"].Value;
            set => FieldDictionary["U_Type"].Value = value;
        }

        public string U_IssueType
        {
            get => FieldDictionary["U_IssueType"].Value;
            set => FieldDictionary["U_IssueType"].Value = value;
        }

        public string U_Remarks
        {
            get => FieldDictionary["U_Remarks"].Value;
            set => FieldDictionary["U_Remarks"].Value = value;
        }

        public double U_ActualQty
        {
            get => FieldDictionary["U_ActualQty"].Value;
            set => FieldDictionary["U_ActualQty"].Value = value;
        }

        public string U_Editable
        {
            get => FieldDictionary["U_Editable"].Value;
            set => FieldDictionary["U_Editable"].Value = value;
        }

        public string U_Revision
        {
            get => FieldDictionary["U_Revision"].Value;
            set => FieldDictionary["U_Revision"].Value = value;
        }

        public int U_BaseLine
        {
            get => FieldDictionary["U_BaseLine"].Value;
            set => FieldDictionary["U_BaseLine"].Value = value;
        }

        /// <summary>
        /// Pairs the stored values 1, 2 and 3 with the names BOM, Phantom and BOMPhantom.
        /// </summary>
        [DefaultValue(ItemOriginType.BOM)]
        [EnumType(new int[] { 1, 2, 3 }, new string[] { "BOM", "Phantom", "BOMPhantom" }, 1)]
        public ItemOriginType U_Origin
        {
            get => FieldDictionary["U_Origin"].Value;
            set => FieldDictionary["U_Origin"].Value = value;
        }

        /// <summary>
        /// Unlike the U_ fields, this value is the string field that InitChild registers under the
        /// name RevisionName.
        /// </summary>
        public string RevisionName
        {
            get => FieldDictionary["RevisionName"].Value;
            set => FieldDictionary["RevisionName"].Value = value;
        }

        /// <summary>
        /// Returns the private field, which starts as "PH" and is never reassigned here.
        /// </summary>
        public string NAME => name;

        private string name = "PH";

        /// <summary>
        /// Gets the item name for the current item code.
        /// </summary>
        public string ItemName => CylaLia.Core.DI.Tools.ItemUtils.GetItemName(Token, U_ItemCode);

        /// <summary>
        /// Initializes the child collection.
        /// </summary>
        public override void InitChild()
        {
            // The base setup runs first, and then the row-number field is set. The ValueChanged
            // handler is attached only here, so item-code defaulting does not happen until
            // InitChild has run.
            base.InitChild();
            RowNumUDS = "RowNumDP";
            ValueChanged += ManufacturingOrderPhantoms_ValueChanged;

            // Registers RevisionName as an extra string field bound to "PRevDsc", which lets the
            // RevisionName property find it in FieldDictionary.
            var revisionField = new Core.Structures.UDSDeclaration("RevisionName", "PRevDsc", typeof(string));
            UDSDeclaration.Add(revisionField);
        }

        /// <summary>
        /// Handles the value changed event for phantom fields.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="eventArgs">Event arguments.</param>
        private void ManufacturingOrderPhantoms_ValueChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // Only U_ItemCode triggers extra work, and changes to any other property pass through
            // with no action.
            switch (eventArgs.PropertyName)
            {
                case "U_ItemCode":
                    ManufacturingOrderPhantoms_U_ItemCodeChanged(sender, eventArgs);
                    break;
            }
        }

        /// <summary>
        /// Creates the default formula for a given child and sequence.
        /// </summary>
        /// <param name="childName">The child name.</param>
        /// <param name="sequence">The sequence number.</param>
        /// <returns>The formula string.</returns>
        public string CreateDefaultFormula(string childName, string sequence)
        {
            // Only the "Items" child takes scrap into account. For sequence "20", Items gives
            // "...*100/(100-Items.U_ScrapPercentage(20))", so a scrap of 5 multiplies by 100/95 ≈
            // 1.0526. Any other child name divides by (100) and so multiplies by 1.
            if (childName != "Items")
            {
                return "=U_Quantity()*U_Factor()*" + childName + ".U_Factor(" + sequence + ")*" + childName + ".U_Quantity(" + sequence + ")*100/(100)";
            }

            return "=U_Quantity()*U_Factor()*" + childName + ".U_Factor(" + sequence + ")*" + childName + ".U_Quantity(" + sequence + ")*100/(100-" + childName + ".U_ScrapPercentage(" + sequence + "))";
        }

        /// <summary>
        /// Handles the U_ItemCode changed event.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void ManufacturingOrderPhantoms_U_ItemCodeChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Builds a lookup on the OITM table keyed by ItemCode, with the row's current
                // U_ItemCode passed as the parameter.
                CylaLia.Core.DI.Database.QueryManager queryManager = new CylaLia.Core.DI.Database.QueryManager();
                queryManager.SimpleTableName = "OITM";
                queryManager.SetSimpleResultFields("ItemName", "InvntryUom", "DfltWH", "IssueMthd", "Phantom");
                queryManager.SetSimpleWhereFields("ItemCode");
                using (var recordSet = queryManager.ExecuteSimpleParameters(Token, U_ItemCode))
                {
                    // Runs only when exactly one item matches. An unknown or emptied code returns
                    // no rows and leaves every field of the row as it was.
                    if (recordSet.RecordCount == 1)
                    {
                        // Assigns a sequence only while it is still 0, so a row that already has
                        // one keeps it. If the largest sequence is 30, the new row gets 40.
                        if (U_Sequence == 0)
                        {
                            U_Sequence = this.GetMaxValue<int>("U_Sequence") + 10;
                        }

                        // The description comes from the query result. The unit of measure and the
                        // procurement type come from separate ItemUtils lookups.
                        U_Description = recordSet.Fields.Item("ItemName").Value.ToString();
                        U_InventoryUoM = CylaLia.Core.DI.Tools.ItemUtils.GetItemUnitOfMesure(Token, U_ItemCode);
                        U_Type = CylaLia.Core.DI.Tools.ItemUtils.GetProcurementMethod(Token, U_ItemCode);

                        var issType = CylaLia.Core.DI.Tools.ItemUtils.GetItemIssueType(Token, U_ItemCode);
                        // Backflush maps to "B" and manual maps to "M". Any other issue method
                        // leaves U_IssueType unchanged.
                        if (issType.Equals(SAPbobsCOM.BoIssueMethod.im_Backflush))
                        {
                            U_IssueType = "B";
                        }
                        else if (issType.Equals(SAPbobsCOM.BoIssueMethod.im_Manual))
                        {
                            U_IssueType = "M";
                        }

                        string revisionName = string.Empty;
                        // SetValueWithoutHandling stores the default revision without the usual
                        // change handling. The revision name comes back through the out parameter
                        // and is set on the next line.
                        FieldDictionary.SetValueWithoutHandling(nameof(U_Revision), Tools.ItemUtils.ItemDetails.GetDefaultRevisionForItem(Token, U_ItemCode, out revisionName));
                        RevisionName = revisionName;

                        // Takes the item's own phantom formula and puts the row sequence in place
                        // of "<sequence>". Because U_Sequence was assigned above, a new row with
                        // sequence 40 gets "40" in its formula.
                        var itemFormula = Technology.GetSpecificFormula(Token, U_ItemCode, FormulaType.PhantomFormula);
                        U_Formula = CreateDefaultFormulaHelper(itemFormula, U_Sequence.ToString());

                        // These run after the formula is set and overwrite any factor, quantity or
                        // result entered before, on every successful item-code change.
                        U_Factor = 1.0;
                        U_Quantity = 1.0;
                        U_Result = 1.0;
                    }
                }
            }
            catch (System.Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Creates the default formula for the given sequence.
        /// </summary>
        /// <param name="sequence">The sequence number.</param>
        /// <returns>The formula string.</returns>
        private string CreateDefaultFormula(string sequence)
        {
            // Uses the company-wide default phantom formula instead of an item-specific one, with
            // the same sequence substitution.
            string itemDefaultValues = ProcessForceCompany.GetPhantomsDefaultFormula(Token);
            return CreateDefaultFormulaHelper(itemDefaultValues, sequence);
        }

        /// <summary>
        /// Helper method to replace the sequence placeholder in the formula.
        /// </summary>
        /// <param name="itemsDefaultFormula">The default formula.</param>
        /// <param name="sequence">The sequence number.</param>
        /// <returns>The replaced formula string.</returns>
        private string CreateDefaultFormulaHelper(string itemsDefaultFormula, string sequence)
        {
            // Replaces every "<sequence>" in the formula. A formula without the placeholder comes
            // back unchanged.
            return itemsDefaultFormula.Replace("<sequence>", sequence);
        }

        /// <summary>
        /// Gets the display row number.
        /// </summary>
        public string DsRowNum => (CurrentPos + 1).ToString();

        /// <summary>
        /// Determines whether the row is filled.
        /// </summary>
        /// <returns>True if the row is filled; otherwise, false.</returns>
        public override bool IsRowFilled()
        {
            // A row counts as filled only when it has an item code, and a code made only of
            // whitespace still counts.
            if (!string.IsNullOrEmpty(U_ItemCode))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Clones the phantoms collection.
        /// </summary>
        internal override void Clone()
        {
            CloneImpl();
        }

        /// <summary>
        /// Implementation of the clone operation.
        /// </summary>
        private void CloneImpl()
        {
            // Moves the row cursor over every line, from last to first, because the U_ActualQty
            // setter acts on the current line. When the loop ends the cursor is left on row 0. An
            // empty collection is left untouched.
            for (int i = Count - 1; i >= 0; i--)
            {
                SetCurrentLine(i);
                U_ActualQty = 0;
            }
        }

        /// <summary>
        /// Called when a new item is added to the collection.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        public override void Added(UdoEventArguments e)
        {
            // Runs only for rows a user adds (not internal ones) that have no item code yet, and
            // gives them the next sequence, the maximum plus 10.
            if (!e.Internal && !IsRowFilled())
            {
                U_Sequence = this.GetMaxValue<int>("U_Sequence") + 10;
            }
        }

        /// <summary>
        /// Enumerator implementation for manufacturing order phantoms.
        /// </summary>
        public IEnumerator<IManufacturingOrderPhantoms> GetEnumerator()
        {
            // Enumeration goes through ChildBeansEnum over this same collection.
            return new ChildBeansEnum<IManufacturingOrderPhantoms>(this);
        }

        /// <summary>
        /// Gets the enumerator for the collection.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic form hands off to the generic enumerator.
            return GetEnumerator();
        }
    }
}
