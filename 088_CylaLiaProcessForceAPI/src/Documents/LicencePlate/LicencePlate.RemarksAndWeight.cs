/*
 * Adds remark, gross-weight and saved-in-database properties to the licence plate, each with a
 * change event. Each setter stores a value only when it differs from the current one, then invokes
 * that property's delegate if it has subscribers and RaiseEvents is true, so a repeated assignment
 * is silent.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PickOrder;
using System;

namespace CylaLia.ProcessForce.API.Documents.LicencePlate
{
    partial class LicencePlate :UDOBean,ILicencePlate
    {
        /// <summary>
        /// Subscribers are added to reservedChangeHandler5, the same delegate the U_Remarks setter
        /// invokes.
        /// </summary>
        public event EventHandler U_RemarksChanged
        {
            add { reservedChangeHandler5 += value; }
            remove { reservedChangeHandler5 -= value; }
        }
        public string U_Remarks
        {
            get { return _u_Remarks; }
            set
            {
                // Strings compare by value here, so assigning equal text, or null over null,
                // raises nothing.
                if (_u_Remarks != value)
                {
                    _u_Remarks = value;
                    if (this.reservedChangeHandler5 != null && this.RaiseEvents) this.reservedChangeHandler5(this, new EventArgs());
                }
            }
        }

        public event EventHandler U_GrossWgtChanged
        {
            add { grossWgtChangedHandler += value; }
            remove { grossWgtChangedHandler -= value; }
        }
        public double U_GrossWgt
        {
            get { return _u_GrossWgt; }
            set
            {
                // Exact comparison: 1.0 over 1.0 is silent, but NaN never equals itself, so every
                // NaN assignment raises.
                if (_u_GrossWgt != value)
                {
                    _u_GrossWgt = value;
                    if (this.grossWgtChangedHandler != null && this.RaiseEvents) this.grossWgtChangedHandler(this, new EventArgs());
                }
            }
        }

        public event EventHandler U_IsSavedInDatabaseChanged
        {
            add { isSavedInDatabaseChangedHandler += value; }
            remove { isSavedInDatabaseChangedHandler -= value; }
        }
        public bool U_IsSavedInDatabase
        {
            get { return _u_IsSavedInDatabase; }
            set
            {
                if (_u_IsSavedInDatabase != value)
                {
                    _u_IsSavedInDatabase = value;
                    if (this.isSavedInDatabaseChangedHandler != null && this.RaiseEvents) this.isSavedInDatabaseChangedHandler(this, new EventArgs());
                }
            }
        }
        /// <summary>
        /// Unlike the others, OutType raises no event.
        /// </summary>
        public PF_LplOutType OutType { get; set; }
    }
}
