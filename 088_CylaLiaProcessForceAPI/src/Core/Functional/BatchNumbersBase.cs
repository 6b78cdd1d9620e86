/*
 * Holds the fields of one batch-number sub-line as virtual properties, on top of the sub-line base
 * it inherits. Add, Count and SetCurrentLine pass straight through to that base. TotalQuantity,
 * BinAllocated and Locked return fixed values of 0, 0 and false unless a subclass overrides them.
 */
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Diagnostics.Custom;
using System;

namespace CylaLia.ProcessForce.API.Core.Functional
{
    internal class BatchNumbersBase : UdoSubLine, IBatchNumbers
    {
       

        public virtual DateTime AddmisionDate { get; set; }

        public virtual string BatchNumber { get; set; }

        public virtual DateTime ExpiryDate { get; set; }

        public virtual string InterialSerialNumber { get; set; }

        public virtual string Location { get; set; }

        public virtual string manufacturerSerialNumber { get; set; }

        public virtual DateTime ManufacturingDate { get; set; }

        public virtual string Notes { get; set; }

        public virtual double Quantity { get; set; }

        public virtual double BinAllocated { get => 0; }

        public virtual double TotalQuantity()
        {
            return 0;
        }

        public override void Add()
        {
            base.Add();
        }

        public override int Count => base.Count;

        public override void SetCurrentLine(int position)
        {
            base.SetCurrentLine(position);
        }

        public virtual bool Locked => false;

        /// <summary>
        /// The body is empty, so calling this has no effect unless a subclass overrides it.
        /// </summary>
        public virtual void AddBatchToReferences()
        {
        }
    }
}
