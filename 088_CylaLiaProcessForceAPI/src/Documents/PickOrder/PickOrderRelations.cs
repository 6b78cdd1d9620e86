/*
 * Exposes one row of a pick order's relations child collection as typed properties backed by the
 * inherited FieldDictionary. DocEntry, LineId, VisOrder and Object are read-only, while LogInst
 * and the two U_ line numbers can also be written. Enumeration, under both the IPickOrderRelations
 * and IRelations views, goes through ChildBeansEnum over this same object. A 1-based row number is
 * also exposed for reports as a dynamic field.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Assigners;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.PickOrder
{
    internal class PickOrderRelations : ChildBeans, IPickOrderRelations, IRelations
    {
        [Log(AttributeExclude = true)]
        public int DocEntry => FieldDictionary["DocEntry"].Value;

        [Log(AttributeExclude = true)]
        public int LineId => FieldDictionary["LineId"].Value;

        [Log(AttributeExclude = true)]
        public int VisOrder => FieldDictionary["VisOrder"].Value;

        [Log(AttributeExclude = true)]
        public string Object => FieldDictionary["Object"].Value;

        [Log(AttributeExclude = true)]
        public int LogInst {
            get => FieldDictionary["LogInst"].Value;
            set => FieldDictionary["LogInst"].Value = value;
        }

        [Log(AttributeExclude = true)]
        public int U_ReqItemLineNo {
            get => FieldDictionary["U_ReqItemLineNo"].Value;
            set => FieldDictionary["U_ReqItemLineNo"].Value = value;
        }

        [Log(AttributeExclude = true)]
        public int U_PickItemLineNo {
            get => FieldDictionary["U_PickItemLineNo"].Value;
            set => FieldDictionary["U_PickItemLineNo"].Value = value;
        }

        /// <summary>
        /// Explicit implementation so the collection can be enumerated as generic IRelations rows.
        /// </summary>
        IEnumerator<IRelations> IEnumerable<IRelations>.GetEnumerator() {
            return new ChildBeansEnum<IRelations>(this);
        }

        /// <summary>
        /// CurrentPos is zero-based, so the row at position 0 reports "1".
        /// </summary>
        [Log(AttributeExclude = true)]
        [Report(Name = "ROW_NUMBER", TypeBase = typeof(IPickOrder))]
        public string DS_RowNumber => (CurrentPos + 1).ToString();

        /// <summary>
        /// Hides the inherited GetEnumerator so a plain foreach yields IPickOrderRelations rows.
        /// </summary>
        public new IEnumerator<IPickOrderRelations> GetEnumerator() {
            return new ChildBeansEnum<IPickOrderRelations>(this);
        }

        /// <summary>
        /// The non-generic enumerator delegates to the typed one above.
        /// </summary>
        [Log(AttributeExclude = true)]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        public PickOrderRelations(ChildBeans childBeans) : base(childBeans) {
        }

        public PickOrderRelations(bool master) : base(master) {
        }

        public PickOrderRelations(bool master, IUDOBean masterbean) : base(master, masterbean) {
        }

        public override void InitChild() {
            // Maps the DS_RowNumber property to the dynamic field name RowNoDs, then runs the base
            // initialisation.
            List_DynamicFields.Add("DS_RowNumber", "RowNoDs");

            base.InitChild();
        }

        /// <summary>
        /// A row counts as filled only when both line numbers are positive, so values of 3 and 0
        /// return false.
        /// </summary>
        [Report(Name = "IsRowFilled", TypeBase = typeof(IPickOrderRelations), Description = "")]
        public override bool IsRowFilled() {
            return U_ReqItemLineNo > 0 && U_PickItemLineNo > 0;
        }
    }
}
