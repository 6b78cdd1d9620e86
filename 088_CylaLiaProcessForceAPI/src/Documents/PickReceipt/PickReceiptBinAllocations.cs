/*
 * Wraps one row of a pick receipt's bin-allocation child table, reading and writing each column
 * through FieldDictionary by field name. Rows are enumerated with ChildBeansEnum, and IsRowFilled
 * decides whether a row holds enough data to count.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.PickReceipt
{
    [Log]
    internal class PickReceiptBinAllocations : ChildBeans, IPickReceiptBinAllocations
    {
        #region Public Fields

        /// <summary>
        /// Key and position columns expose only getters, while LogInst and the U_ columns can also
        /// be set.
        /// </summary>
        public int DocEntry => FieldDictionary["DocEntry"].Value;
        public int LineId => FieldDictionary["LineId"].Value;
        public int VisOrder => FieldDictionary["VisOrder"].Value;
        public string Object => FieldDictionary["Object"].Value;
        public int LogInst { get => FieldDictionary["LogInst"].Value; set => FieldDictionary["LogInst"].Value = value; }
        public int U_BinAbsEntry { get => FieldDictionary["U_BinAbsEntry"].Value; set => FieldDictionary["U_BinAbsEntry"].Value = value; }
        /// <summary>
        /// The attribute declares a default of 0, which IsRowFilled treats as no quantity.
        /// </summary>
        [DefaultValue(0)]
        public double U_Quantity { get => FieldDictionary["U_Quantity"].Value; set => FieldDictionary["U_Quantity"].Value = value; }

        public int U_SnAndBnLine { get => FieldDictionary["U_SnAndBnLine"].Value; set => FieldDictionary["U_SnAndBnLine"].Value = value; }
        #endregion Public Fields

        #region Public Methods

        public IEnumerator<IPickReceiptBinAllocations> GetEnumerator()
        {
            // Rows are walked by ChildBeansEnum over this same instance, each typed as
            // IPickReceiptBinAllocations.
            return new ChildBeansEnum<IPickReceiptBinAllocations>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion Public Methods

        #region Constructors

        public PickReceiptBinAllocations(bool master) : base(master)
        {
        }

        public PickReceiptBinAllocations(ChildBeans childBeans) : base(childBeans)
        {
        }

        public PickReceiptBinAllocations(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        #endregion Constructors

        #region InitChild, IsRowFilled

        public override void InitChild()
        {
            base.InitChild();

            // Assigned after base.InitChild() runs, so this is the value the row-number name holds
            // once initialization ends.
            RowNumUDS = "RowNoDs";
        }

        public override bool IsRowFilled()
        {
            return (U_BinAbsEntry != 0 && U_Quantity > 0 && U_LineNum > -1);
        }
        #endregion InitChild, IsRowFilled

        /// <summary>
        /// Each read runs a query on OBIN for the BinCode whose AbsEntry equals U_BinAbsEntry, with
        /// no caching.
        /// </summary>
        public string BinCode => QueryManager.ExecuteSimpleQuery<string>(Token, "OBIN", "BinCode", "AbsEntry", U_BinAbsEntry);
    }
}
