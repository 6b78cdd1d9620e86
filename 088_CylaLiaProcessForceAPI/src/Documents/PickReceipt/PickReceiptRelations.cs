/*
 * Exposes rows of a child collection as typed properties, each read from or written to a
 * FieldDictionary entry under a fixed key. The same object can be enumerated as IRelations, as
 * IPickReceiptRelations and through non-generic IEnumerable, each yielding a ChildBeansEnum over
 * this instance. IsRowFilled decides whether the current row counts as filled from its two
 * line-number fields.
 */
using CylaLia.ProcessForce.API.Assigners;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.PickReceipt
{
    class PickReceiptRelations : ChildBeans, IPickReceiptRelations, IRelations
    {
        /// <summary>
        /// DocEntry, LineId, VisOrder and Object have only getters, while LogInst and the two U_
        /// line numbers also write back to the same dictionary entry.
        /// </summary>
        public int DocEntry
        {
            get
            {
                return FieldDictionary["DocEntry"].Value;
            }
        }

        public int LineId
        {
            get
            {
                return FieldDictionary["LineId"].Value;
            }

        }
        public int VisOrder
        {
            get
            {
                return FieldDictionary["VisOrder"].Value;
            }

        }
        public string Object
        {
            get
            {
                return FieldDictionary["Object"].Value;
            }

        }
        public int LogInst
        {
            get
            {
                return FieldDictionary["LogInst"].Value;
            }
            set
            {
                FieldDictionary["LogInst"].Value = value;
            }
        }
        public int U_ReqItemLineNo
        {
            get
            {
                return FieldDictionary["U_ReqItemLineNo"].Value;
            }
            set
            {
                FieldDictionary["U_ReqItemLineNo"].Value = value;
            }
        }
        public int U_PickItemLineNo
        {
            get
            {
                return FieldDictionary["U_PickItemLineNo"].Value;
            }
            set
            {
                FieldDictionary["U_PickItemLineNo"].Value = value;
            }
        }

        /// <summary>
        /// Explicit implementation, so a caller holding IRelations gets IRelations items, while the
        /// public GetEnumerator serves IPickReceiptRelations.
        /// </summary>
        IEnumerator<IRelations> IEnumerable<IRelations>.GetEnumerator()
            => new ChildBeansEnum<IRelations>(this);
        public string DS_RowNumber
        {
            get
            {
                // Turns the zero-based CurrentPos into a one-based string, so position 0 gives
                // "1".
                return (CurrentPos + 1).ToString();
            }

        }
        public IEnumerator<IPickReceiptRelations> GetEnumerator()
            => new ChildBeansEnum<IPickReceiptRelations>(this);
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public PickReceiptRelations(ChildBeans childBeans) : base(childBeans)
        {
        }

        public PickReceiptRelations(bool master) : base(master)
        {
        }

        public PickReceiptRelations(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        public override void InitChild()
        {
            base.InitChild();
        }

        public override bool IsRowFilled()
        {
            // Both line numbers must be positive; U_ReqItemLineNo 3 with U_PickItemLineNo 0
            // returns false.
            if ((U_ReqItemLineNo > 0) && (U_PickItemLineNo > 0))
            {
                return true;
            }
            return false;
        }
    }
}
