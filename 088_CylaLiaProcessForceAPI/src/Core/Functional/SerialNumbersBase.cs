/*
 * Gives serial-number sub-lines overridable defaults: adding, counting and moving the current line
 * pass straight to UdoSubLine, while TotalCount, Locked and BinCode return fixed values. The
 * remaining fields are plain auto-properties with no validation.
 */
using System;

namespace CylaLia.ProcessForce.API.Core.Functional
{
    internal class SerialNumbersBase : UdoSubLine, ISerialNumbers, IUDOSubLine
    {
        /// <summary>
        /// Returns 0 here whatever Count reports, so a subclass has to override it to give a real
        /// total.
        /// </summary>
        public virtual int TotalCount() => 0;
        public override void Add() => base.Add();
        public override int Count => base.Count;
        public override void SetCurrentLine(int position) => base.SetCurrentLine(position);

        public virtual bool Locked => false;

        public virtual DateTime AddmisionDate { get; set; }
        public virtual DateTime ExpiryDate { get; set; }
        public virtual string InterialSerialNumber { get; set; }
        public virtual string Location { get; set; }
        public virtual string manufacturerSerialNumber { get; set; }
        public virtual DateTime ManufacturingDate { get; set; }
        public virtual string Notes { get; set; }
        public virtual string BatchID { get; set; }
        public virtual string Revision { get; set; }
        public virtual DateTime ReceptionDate { get; set; }
        public virtual int SystemSerialNumber { get; set; }
        public virtual DateTime WarrantyEnd { get; set; }
        public virtual DateTime WarrantyStart { get; set; }

        public virtual int BinAbsEntry
        {
            get;
            set;
        }

        /// <summary>
        /// Read-only with no backing field, so setting BinAbsEntry never changes it in this class.
        /// </summary>
        public virtual string BinCode
        {
            get
            {
                return "";
            }
        }

    }

}
