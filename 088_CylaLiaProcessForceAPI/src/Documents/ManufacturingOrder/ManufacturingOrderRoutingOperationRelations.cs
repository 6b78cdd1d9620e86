/*
 * Manufacturing order child rows that link a routing operation to a base line; each field is read
 * and written by name through FieldDictionary, and InitChild adds three display fields for
 * operation code, sequence and name. FillLinesForOperation works on the parent order's
 * RoutingOperationRelations collection. It first makes sure the given base line has a row with no
 * operation. It then refreshes the display fields of every row from the order's routing
 * operations. IsRowFilled tells the fill method whether the last row can be reused or a new one
 * must be added.
 */
using CylaLia.ProcessForce.API.Common.RoutingOperationRelations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    [Log]
    internal class ManufacturingOrderRoutingOperationRelations : ChildBeans, IManufacturingOrderRoutingOperationRelations, IRoutingOperationRelationsHelper
    {
        #region "Generated Properties"

        public int DocEntry { get { return FieldDictionary["DocEntry"].Value; } }

        public int LineId { get { return FieldDictionary["LineId"].Value; } }

        public int VisOrder { get { return FieldDictionary["VisOrder"].Value; } }

        public string Object { get { return FieldDictionary["Object"].Value; } }

        public int LogInst { get { return FieldDictionary["LogInst"].Value; } set { FieldDictionary["LogInst"].Value = value; } }

        public int U_BaseLine { get { return FieldDictionary["U_BaseLine"].Value; } set { FieldDictionary["U_BaseLine"].Value = value; } }

        public int U_POprLine { get { return FieldDictionary["U_POprLine"].Value; } set { FieldDictionary["U_POprLine"].Value = value; } }

        #endregion "Generated Properties"

        #region "PROPERTIES"

        public string OprCode { get { return FieldDictionary["OprCode"].Value; } set { FieldDictionary["OprCode"].Value = value; } }

        public int OprSeq { get { return FieldDictionary["OprSeq"].Value; } set { FieldDictionary["OprSeq"].Value = value; } }

        public string OprName { get { return FieldDictionary["OprName"].Value; } set { FieldDictionary["OprName"].Value = value; } }

        #endregion "PROPERTIES"

        public new IEnumerator<IManufacturingOrderRoutingOperationRelations> GetEnumerator()
        {
            return new ChildBeansEnum<IManufacturingOrderRoutingOperationRelations>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Explicit implementation, so enumerating through the helper interface yields each row
        /// typed as IRoutingOperationRelationsHelper.
        /// </summary>
        IEnumerator<IRoutingOperationRelationsHelper> IEnumerable<IRoutingOperationRelationsHelper>.GetEnumerator()
        {
            return new ChildBeansEnum<IRoutingOperationRelationsHelper>(this);
        }

        public ManufacturingOrderRoutingOperationRelations(bool master, IUDOBean bean) : base(master, bean)
        {
        }

        public ManufacturingOrderRoutingOperationRelations(bool master) : base(master)
        {
        }

        public ManufacturingOrderRoutingOperationRelations(ChildBeans beans) : base(beans)
        {
        }

        public override void InitChild()
        {
            base.InitChild();

            // Registers the three operation fields with their names and types; the OprCode, OprSeq
            // and OprName properties use these same names.
            UDSDeclaration.Add(new UDSDeclaration("OprCode", "OprCode", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("OprSeq", "OprSeq", typeof(int)));
            UDSDeclaration.Add(new UDSDeclaration("OprName", "OprName", typeof(string)));
        }

        public void FillLinesForOperation(int BaseLine)
        {
            var mo = BaseUdo as ManufacturingOrder;
            // A row with this base line and U_POprLine 0 marks the base line with no operation
            // chosen; one is created only if no such row exists yet.
            if (!mo.RoutingOperationRelations.Any(p => p.U_BaseLine == BaseLine && p.U_POprLine == 0))
            {
                // Moves to the last row; if IsRowFilled says it holds data a new row is appended,
                // otherwise the empty last row is reused so empty rows do not pile up.
                mo.RoutingOperationRelations.SetCurrentLine(mo.RoutingOperationRelations.Count - 1);
                if ((mo.RoutingOperationRelations as ChildBeans).IsRowFilled())
                {
                    mo.RoutingOperationRelations.Add();
                }

                mo.RoutingOperationRelations.U_BaseLine = BaseLine;
            }
            // Covers all rows of the collection, not only those of BaseLine, so every row's
            // display fields are brought up to date.
            foreach (ManufacturingOrderRoutingOperationRelations item in mo.RoutingOperationRelations)
            {
                // Matches the row's U_POprLine to an operation's U_LineNum; a row with U_POprLine
                // 3 takes code, sequence and name from the operation whose U_LineNum is 3.
                var routingOperation = mo.RoutingOperations.FirstOrDefault(p => p.U_LineNum == item.U_POprLine);
                if (routingOperation != null)
                {
                    item.OprCode = routingOperation.U_OprCode;
                    item.OprSeq = routingOperation.U_OprSequence;
                    item.OprName = Technology.GetOperationName(Token, routingOperation.U_OprCode);
                }
                else
                {
                    // No matching operation, as for a U_POprLine 0 row, so the display fields are
                    // cleared.
                    item.OprCode = "";
                    item.OprSeq = 0;
                    item.OprName = "";
                }
            }
        }

        /// <summary>
        /// A row counts as filled only when both U_BaseLine and U_POprLine are positive; a
        /// base-line-only row (U_POprLine 0) counts as empty.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (U_BaseLine > 0)
            {
                return U_POprLine > 0;
            }
            return false;
        }
    }
}
