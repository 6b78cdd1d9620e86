/*
 * Holds private helpers for the manufacturing order: a value struct for the amounts and dimension
 * codes of one variance posting, plain holder classes for item data and routing resource info, and
 * two predicates. The predicates read only the order's own Parents and ReferenceDictionary and
 * change no state.
 */
using System;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.Scheduling.Task;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IUIManufacturingOrder, IManufacturingOrderTask, IDoc
    {
        #region Variance

        /// <summary>
        /// A struct, so assigning it copies the difference, the dimension codes and the account
        /// fields together.
        /// </summary>
        private struct WarianceAccountData
        {
            public double difference;
            public string Project;
            public string OcrCode;
            public string OcrCode2;
            public string OcrCode3;
            public string OcrCode4;
            public string OcrCode5;
            public string type;
            public string rscOrItemCode;
            public string whsCode;
            public string act;
            public string FinalContrAccount;
            public string AccountType;
            internal string FinalAccountType;

            public bool ConsiderOcr()
            {
                // Returns false only when both AccountType and FinalAccountType are exactly "N". A
                // null or any other value in either one makes it true, so "N" with "Y" gives true.
                return AccountType != "N" || FinalAccountType != "N";
            }
        }

        #endregion

        /// <summary>
        /// Checks only whether this order is in the other order's Parents. The argument must be a
        /// ManufacturingOrder, because the as-cast yields null for any other type.
        /// </summary>
        private bool AreParentsOrChildren(IManufacturingOrder m)
        {
            return (m as ManufacturingOrder).Parents.Contains(this);
        }

        private bool HasReferenceBillOfMaterial(IManufacturingOrderItems t)
        {
            // True when any referenced bill of materials matches both the item code and the
            // revision, compared case-insensitively with invariant culture, so "abc" with revision
            // "a" matches "ABC" with "A".
            return ReferenceDictionary.Any(b =>
                b.Value.U_ItemCode.Equals(t.U_ItemCode, StringComparison.InvariantCultureIgnoreCase) &&
                b.Value.U_Revision.Equals(t.U_Revision, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// A mutable holder with no logic of its own.
        /// </summary>
        private class ItemData
        {
            private string guid;

            public string Guid
            {
                get { return this.guid; }
                set { this.guid = value; }
            }

            private string _type;

            public string Type
            {
                get { return this._type; }
                set { this._type = value; }
            }

            private int _level;

            public int Level
            {
                get { return this._level; }
                set { this._level = value; }
            }

            private ChildBeans _childBean;

            public ChildBeans ChildBean
            {
                get { return this._childBean; }
                set { this._childBean = value; }
            }


            private string _formulaBefore;

            public string FormulaBefore
            {
                get { return this._formulaBefore; }
                set { this._formulaBefore = value; }
            }

            private int _sequenceBefore;

            public int SequenceBefore
            {
                get { return this._sequenceBefore; }
                set { this._sequenceBefore = value; }
            }

            private int _sequenceAfter;

            public int SequenceAfter
            {
                get { return this._sequenceAfter; }
                set { this._sequenceAfter = value; }
            }
        }

        /// <summary>
        /// Implements IRSCInfo with plain auto-properties for routing, operation and resource
        /// codes, plus the count and default values.
        /// </summary>
        private class Rscinto : CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrder.IRSCInfo
        {
            public string RtgCode { get; set; }

            public string OprCode { get; set; }

            public int RtgOptrCode { get; set; }

            public int Count { get; set; }

            public int Default { get; set; }

            public int RtgOprRscCode { get; set; }

            public string RscCode { get; set; }
        }
    }
}
