/*
 * Holds the rows of a routing's operation-relations child table, and each property reads or writes
 * its own column in FieldDictionary. The rows can be enumerated as either interface through
 * ChildBeansEnum. InitChild registers three operation-description fields before base
 * initialization runs. FillLinesForOperation first makes sure the master Routing has an open
 * relation row for a given base line. It then refreshes those three fields on every relation row
 * from the matching operation line.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Common.RoutingOperationRelations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;

namespace CylaLia.ProcessForce.API.Documents.Routing
{
    internal class RoutingOperationRelations : ChildBeans, IRoutingOperationRelations, IRoutingOperationRelationsHelper
    {
        public string Code
        {
            get => FieldDictionary["Code"].Value;
            set => FieldDictionary["Code"].Value = value;
        }

        public int LineId
        {
            get => FieldDictionary["LineId"].Value;
            set => FieldDictionary["LineId"].Value = value;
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

        public int U_BaseLine
        {
            get => FieldDictionary["U_BaseLine"].Value;
            set => FieldDictionary["U_BaseLine"].Value = value;
        }

        public string OprCode
        {
            get => FieldDictionary["OprCode"].Value;
            set => FieldDictionary["OprCode"].Value = value;
        }

        public int OprSeq
        {
            get => FieldDictionary["OprSeq"].Value;
            set => FieldDictionary["OprSeq"].Value = value;
        }

        public string OprName
        {
            get => FieldDictionary["OprName"].Value;
            set => FieldDictionary["OprName"].Value = value;
        }

        public int U_POprLine
        {
            get => FieldDictionary["U_POprLine"].Value;
            set => FieldDictionary["U_POprLine"].Value = value;
        }

        public IEnumerator<IRoutingOperationRelations> GetEnumerator()
        {
            return new ChildBeansEnum<IRoutingOperationRelations>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Explicit implementation so the same rows can be walked as the helper interface, not only
        /// as IRoutingOperationRelations.
        /// </summary>
        IEnumerator<IRoutingOperationRelationsHelper> IEnumerable<IRoutingOperationRelationsHelper>.GetEnumerator()
        {
            return new ChildBeansEnum<IRoutingOperationRelationsHelper>(this);
        }

        public RoutingOperationRelations(ChildBeans child) : base(child)
        {
        }

        public RoutingOperationRelations(bool master) : base(master)
        {
        }

        public RoutingOperationRelations(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        public override bool IsRowFilled()
        {
            // A row counts as filled only when both links are positive: (3, 5) is filled, while
            // (3, 0) or (0, 5) is not.
            return U_BaseLine > 0 ? U_POprLine > 0 : false;
        }

        public override void InitChild()
        {
            // Added to UDSDeclaration before base.InitChild is called, so they are already
            // declared when the base initialization runs.
            UDSDeclaration.Add(new UDSDeclaration("OprCode", "OprCode", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("OprSeq", "OprSeq", typeof(int)));
            UDSDeclaration.Add(new UDSDeclaration("OprName", "OprName", typeof(string)));
            base.InitChild();
        }

        public void FillLinesForOperation(int BaseLine)
        {
            var master = BaseUdo as Routing;

            // A placeholder row is prepared only if no row already has this BaseLine with an unset
            // parent operation line (0).
            if (!master.Relations.Any((p) => p.U_BaseLine == BaseLine && p.U_POprLine == 0))
            {
                // Moves to the last row and reuses it when it is not filled; otherwise a new row
                // is appended. For example, a last row of (2, 4) forces Add, while a last row of
                // (0, 0) is simply given the new BaseLine.
                master.Relations.SetCurrentLine(master.Relations.Count - 1);
                if (((ChildBeans)master.Relations).IsRowFilled())
                    master.Relations.Add();
                master.Relations.U_BaseLine = BaseLine;
            }


            foreach (RoutingOperationRelations item in master.Relations)
            {
                // A relation is matched by comparing its U_POprLine with each operation's
                // U_LineNum, and the first operation found is used.
                var oper = master.Operations.FirstOrDefault(p => p.U_LineNum == item.U_POprLine);
                if (oper != null)
                {
                    item.OprCode = oper.U_OprCode;
                    item.OprSeq = oper.U_OprSequence;
                    item.OprName = Tools.ItemUtils.Technology.GetOperationName(Token, oper.U_OprCode);
                }
                else
                {
                    // Rows with no matching operation have these fields cleared, so values from an
                    // earlier match do not linger.
                    item.OprCode = "";
                    item.OprSeq = 0;
                    item.OprName = "";
                }
            }

        }
    }
}
