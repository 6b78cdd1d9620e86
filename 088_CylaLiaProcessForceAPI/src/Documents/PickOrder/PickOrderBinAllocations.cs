/*
 * Wraps a set of pick order bin allocation rows, with each column exposed as a property that reads
 * or writes a named entry in FieldDictionary. Enumeration yields the rows as
 * IPickOrderBinAllocations, BinCode looks up a bin code from the stored bin entry, and IsRowFilled
 * decides whether a row counts as filled.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.PickOrder
{
    internal class PickOrderBinAllocations : ChildBeans, IPickOrderBinAllocations
    {
        public int DocEntry { get { return FieldDictionary["DocEntry"].Value; } }
        public int LineId { get { return FieldDictionary["LineId"].Value; } }
        public int VisOrder { get { return FieldDictionary["VisOrder"].Value; } }
        public string Object { get { return FieldDictionary["Object"].Value; } }
        public int LogInst { get { return FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }
        public int U_BinAbsEntry { get { return FieldDictionary["U_BinAbsEntry"].Value; } set { FieldDictionary["U_BinAbsEntry"].Value = value; } }
        [DefaultValue(0)]
        public double U_Quantity { get { return FieldDictionary["U_Quantity"].Value; } set { FieldDictionary["U_Quantity"].Value = value; } }
        public int U_SnAndBnLine { get { return FieldDictionary["U_SnAndBnLine"].Value; } set { FieldDictionary["U_SnAndBnLine"].Value = value; } }

        /// <summary>
        /// Hides the base enumerator so foreach gets typed rows, and the non-generic interface
        /// method below forwards to this one.
        /// </summary>
        public new IEnumerator<IPickOrderBinAllocations> GetEnumerator()
        {
            return new ChildBeansEnum<IPickOrderBinAllocations>(this);
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        public string BinCode
        {
            get
            {
                // Runs a query on every read, looking up BinCode in OBIN where AbsEntry equals
                // U_BinAbsEntry, and does not store the result.
                return QueryManager.ExecuteSimpleQuery<string>(this.Token, "OBIN", "BinCode", "AbsEntry", this.U_BinAbsEntry);
            }
        }

        public PickOrderBinAllocations(bool master) : base(master) { }
        public PickOrderBinAllocations(ChildBeans childBeans) : base(childBeans) { }
        public PickOrderBinAllocations(bool master, IUDOBean masterbean) : base(master, masterbean) { }

        public override void InitChild()
        {
            base.InitChild();
            RowNumUDS = "RowNoDs";
        }
        public override bool IsRowFilled()
        {
            // A row counts as filled only if it has a nonzero bin entry, a positive quantity and a
            // line number of zero or more, so a quantity of 0 returns false.
            return (U_BinAbsEntry != 0 && U_Quantity > 0 && U_LineNum > -1);
        }
    }
}
