/*
 * Holds one serial-number record as plain properties over private fields, built on UdoSubLine and
 * the ISerialNumbers contract. Add, Count and SetCurrentLine pass straight to the base class, so
 * adding, counting and positioning lines work exactly as UdoSubLine defines them. The setters
 * store values as given and the getters return them unchanged, with no validation. Every member is
 * virtual, so a derived class can replace any of them.
 */
namespace CylaLia.Core2.Beans.Functional
{
    using System;



    using System.Diagnostics;




    using CylaLia.Core2.Beans;

    using PostSharp.Patterns.Diagnostics;

    /// <summary>
    /// The PostSharp Log aspect adds logging to this class's members, so even the plain accessors
    /// below can show up in traces.
    /// </summary>
    [Log]

    public class SerialNumbersBase : UdoSubLine, ISerialNumbers

    {
        /// <summary>
        /// Each backing field is hidden from the debugger's variable views, so the public
        /// properties appear once rather than twice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]

        private DateTime addmisionDate;

        /// <summary>
        /// Nothing here initialises the DateTime fields, so each one reads as DateTime.MinValue
        /// until its setter is called.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]

        private DateTime expiryDate;

        /// <summary>
        /// The string fields are likewise null until they are set.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]

        private string interialSerialNumber;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]

        private string location;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]

        private string manufacturerSerialNo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]

        private DateTime manufacturingDate;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]

        private string notes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]

        private string batchId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]

        private DateTime receptionDate;

        /// <summary>
        /// Unlike the string serial numbers, this one is an int, so it defaults to 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]

        private int systemSerialNumber;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]

        private DateTime warrantyEnd;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]

        private DateTime warrantyStart;

        public virtual int TotalCount()
        {
            return 0;
        }

        /// <summary>
        /// Adds a line exactly as UdoSubLine.Add does; no field here is cleared or reset, so values
        /// set before the call stay in place.
        /// </summary>
        public override void Add()
        {
            base.Add();
        }

        public override int Count
        {
            get
            {
                // The count comes from the base class, so it counts UdoSubLine's lines rather than
                // anything stored in this class's fields.
                return base.Count;
            }
        }

        /// <summary>
        /// The position goes to the base unchanged, and the fields here are neither reloaded nor
        /// cleared, so after a move the properties still hold whatever was last set. Any range
        /// check on the position belongs to the base.
        /// </summary>
        public override void SetCurrentLine(int position)
        {
            base.SetCurrentLine(position);
        }

        public virtual bool Locked
        {
            get
            {
                return false;
            }
        }

        public virtual System.DateTime AddmisionDate
        {
            get
            {
                return this.addmisionDate;
            }

            set
            {
                this.addmisionDate = value;
            }
        }

        public virtual System.DateTime ExpiryDate
        {
            get
            {
                return this.expiryDate;
            }

            set
            {
                this.expiryDate = value;
            }
        }

        public virtual string InterialSerialNumber
        {
            get
            {
                return this.interialSerialNumber;
            }

            set
            {
                this.interialSerialNumber = value;
            }
        }

        public virtual string Location
        {
            get
            {
                return this.location;
            }

            set
            {
                this.location = value;
            }
        }

        /// <summary>
        /// The property name differs from its backing field, manufacturerSerialNo, so search for
        /// both names when changing it.
        /// </summary>
        public virtual string manufacturerSerialNumber
        {
            get
            {
                return this.manufacturerSerialNo;
            }

            set
            {
                this.manufacturerSerialNo = value;
            }
        }

        public virtual System.DateTime ManufacturingDate
        {
            get
            {
                return this.manufacturingDate;
            }

            set
            {
                this.manufacturingDate = value;
            }
        }

        public virtual string Notes
        {
            get
            {
                return this.notes;
            }

            set
            {
                this.notes = value;
            }
        }

        public virtual string BatchID
        {
            get
            {
                return this.batchId;
            }

            set
            {
                this.batchId = value;
            }
        }

        public virtual System.DateTime ReceptionDate
        {
            get
            {
                return this.receptionDate;
            }

            set
            {
                this.receptionDate = value;
            }
        }

        public virtual int SystemSerialNumber
        {
            get
            {
                return this.systemSerialNumber;
            }

            set
            {
                this.systemSerialNumber = value;
            }
        }

        public virtual System.DateTime WarrantyEnd
        {
            get
            {
                return this.warrantyEnd;
            }

            set
            {
                this.warrantyEnd = value;
            }
        }

        public virtual System.DateTime WarrantyStart
        {
            get
            {
                return this.warrantyStart;
            }

            set
            {
                this.warrantyStart = value;
            }
        }
    }
}
