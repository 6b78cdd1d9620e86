/*
 * Holds the routing-operation-relation rows of a bill of material, with each column stored in
 * FieldDictionary under its field name. InitChild declares three extra operation columns, and
 * FillLinesForOperation fills them for every row, using either the phantom fields or the parent's
 * routing operations. The parent document is reached by casting BaseUdo to BillOfMaterial. Rows
 * can be enumerated as either interface through ChildBeansEnum. IsRowFilled decides whether the
 * last row can be reused or a new row must be added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Common.RoutingOperationRelations;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    /// <summary>
    /// The PostSharp Log aspect adds logging around the members of this class.
    /// </summary>
    [Log, CLSCompliant(false)]
    internal class BillOfMaterialRoutingOperationRelations : ChildBeans, IBillOfMaterialRoutingOperationRelations, IRoutingOperationRelationsHelper
    {

        #region IBillOfMaterialRoutingOperationRelations Members
        public string Code
        {
            // Each accessor reads or writes the current row's value in FieldDictionary and casts
            // it on read, so a stored value of another type fails the cast.
            get { return (string)(FieldDictionary["Code"].Value); }
            set { FieldDictionary["Code"].Value = value; }
        }
        public Int32 LineId
        {
            get { return (int)(FieldDictionary["LineId"].Value); }
            set { FieldDictionary["LineId"].Value = value; }
        }
        public string Object
        {
            get { return (string)(FieldDictionary["Object"].Value); }
            set { FieldDictionary["Object"].Value = value; }
        }
        public Int32 LogInst
        {
            get { return (int)(FieldDictionary["LogInst"].Value); }
            set { FieldDictionary["LogInst"].Value = value; }
        }
        public string U_RtgCode
        {
            get { return (string)(FieldDictionary["U_RtgCode"].Value); }
            set { FieldDictionary["U_RtgCode"].Value = value; }
        }
        public int U_BaseLine
        {
            get { return (int)(FieldDictionary["U_BaseLine"].Value); }
            set { FieldDictionary["U_BaseLine"].Value = value; }
        }
        /// <summary>
        /// Parent operation line, matched against U_LineNum of the parent's routing operations;
        /// zero marks the base-line row that FillLinesForOperation ensures.
        /// </summary>
        public int U_POprLine
        {
            get { return (int)(FieldDictionary["U_POprLine"].Value); }
            set { FieldDictionary["U_POprLine"].Value = value; }
        }
        public string OprCode
        {
            get { return (string)(FieldDictionary["OprCode"].Value); }
            set { FieldDictionary["OprCode"].Value = value; }
        }
        public int OprSeq
        {
            get { return (int)(FieldDictionary["OprSeq"].Value); }
            set { FieldDictionary["OprSeq"].Value = value; }
        }
      public string OprName
        {
            get { return (string)(FieldDictionary["OprName"].Value); }
            set { FieldDictionary["OprName"].Value = value; }
        }

        public string U_PhantomOprCode
        {
            get { return (string)(FieldDictionary["U_PhantomOprCode"].Value); }
            set { FieldDictionary["U_PhantomOprCode"].Value = value; }
        }

        public string U_PhantomItemCode
        {
            get { return (string)(FieldDictionary["U_PhantomItemCode"].Value); }
            set { FieldDictionary["U_PhantomItemCode"].Value = value; }
        }

        /// <summary>
        /// Ensures a row exists for BaseLine with U_POprLine zero, then recomputes OprCode, OprSeq
        /// and OprName for all rows, not only those of BaseLine.
        /// </summary>
        public  void FillLinesForOperation(int BaseLine)
        {
            var baseLine = BaseLine;

            var routingOperationRelations = BaseUdo as BillOfMaterial;

            // The new row goes at the end, and a trailing row that is not yet filled is reused
            // rather than adding another. For example, with Count 3 the code moves to row 2. If
            // that row has U_BaseLine 1 and U_POprLine 5, it is filled, so Add creates row 3,
            // which receives baseLine.
            if (!routingOperationRelations.RoutingsOperationRelation.Any(p => p.U_BaseLine == baseLine && p.U_POprLine == 0))
            {
                routingOperationRelations.RoutingsOperationRelation.SetCurrentLine(routingOperationRelations.RoutingsOperationRelation.Count - 1);
                if ((routingOperationRelations.RoutingsOperationRelation as ChildBeans).IsRowFilled()) routingOperationRelations.RoutingsOperationRelation.Add();
                // This writes to the current line: the added row, or the reused unfilled last row.
                routingOperationRelations.RoutingsOperationRelation.U_BaseLine = baseLine;
            }

            foreach (BillOfMaterialRoutingOperationRelations item in routingOperationRelations.RoutingsOperationRelation)
            {
                // Phantom rows take their operation from U_PhantomOprCode and always get sequence
                // 0.
                if (!string.IsNullOrEmpty(item.U_PhantomItemCode))
                {
                    item.OprCode = item.U_PhantomOprCode;
                    item.OprSeq = 0;
                    item.OprName = ItemUtils.Technology.GetOperationName(this.Token, item.OprCode);
                }
                else
                {
                    // The first routing operation whose U_LineNum equals the row's U_POprLine
                    // supplies code, sequence and name. A row with U_POprLine 0 matches only an
                    // operation with U_LineNum 0.
                    var o = routingOperationRelations.RoutingOperations.FirstOrDefault(p => p.U_LineNum == item.U_POprLine);
                    if (o != null)
                    {
                        item.OprCode = o.U_OprCode;
                        item.OprSeq = o.U_OprSequence;
                        item.OprName = ItemUtils.Technology.GetOperationName(this.Token, o.U_OprCode);
                    }
                    else
                    {
                        // With no matching operation, the three operation fields are cleared to
                        // empty or zero.
                        item.OprCode = "";
                        item.OprSeq = 0;
                        item.OprName = "";
                    }
                }
            }
        }
        #endregion

        public IEnumerator<IBillOfMaterialRoutingOperationRelations> GetEnumerator()
        {
            return new ChildBeansEnum<IBillOfMaterialRoutingOperationRelations>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Explicit implementation, so the same rows can also be enumerated as
        /// IRoutingOperationRelationsHelper.
        /// </summary>
        IEnumerator<IRoutingOperationRelationsHelper> IEnumerable<IRoutingOperationRelationsHelper>.GetEnumerator()
        {
            return new ChildBeansEnum<IRoutingOperationRelationsHelper>(this);
        }

        public BillOfMaterialRoutingOperationRelations(bool master, IUDOBean bean) : base(master, bean) {  }
        public BillOfMaterialRoutingOperationRelations(bool master) : base(master) { }
        public BillOfMaterialRoutingOperationRelations(ChildBeans beans) : base(beans) { }

        /// <summary>
        /// After the base initialisation, this adds declarations for the three operation columns
        /// that FillLinesForOperation writes.
        /// </summary>
        public override void InitChild()
        {
            base.InitChild();
            UDSDeclaration.Add(new UDSDeclaration("OprCode", "OprCode", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("OprSeq", "OprSeq", typeof(int)));
            UDSDeclaration.Add(new UDSDeclaration("OprName", "OprName", typeof(string)));
        }
        /// <summary>
        /// A row counts as filled only when both lines are positive. For example, U_BaseLine 2 with
        /// U_POprLine 0 gives false, so FillLinesForOperation reuses that row instead of adding
        /// one.
        /// </summary>
        public override bool IsRowFilled()
        {
            return U_POprLine > 0 && U_BaseLine > 0;
        }
    }
}
