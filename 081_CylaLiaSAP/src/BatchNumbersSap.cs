/*
 * Exposes one SAPbobsCOM.BatchNumbers COM object through the CylaLia.BaseLayer.DI.BatchNumbers
 * interface, passing each property get and set directly to that object, so values always refer to
 * its current batch line. UserFields is wrapped on first access and registered in the base class's
 * disposables list. SetCurrentLine and Add first drop that cached wrapper, then call the COM
 * method, then pass the call to the base class's Execute. DisposeImp releases the COM object, and
 * the Get/SetOriginalSapObject overrides let the base class read or replace it.
 */
#region

using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;

#endregion

namespace CylaLia.SAP
{
    [Wrapper.WrapsAttribute(WrapperType = typeof(SAPbobsCOM.BatchNumbers))]
    internal class BatchNumbersSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BatchNumbers
    {
        private SAPbobsCOM.BatchNumbers batchnumbers;
        /// <summary>
        /// Backing value for Token, held only here and never written to the COM object.
        /// </summary>
        private string ixr;

        [Log("detailed")]
        public SAPbobsCOM.BatchNumbers OriginalSapObject
        {
            get => batchnumbers;
            // Private so that only this class can clear the reference, as DisposeImp does after
            // releasing it.
            private set => batchnumbers = value;
        }

        [Log("detailed")]
        public BatchNumbersSap(SAPbobsCOM.BatchNumbers __batchnumbers) => batchnumbers = __batchnumbers;

        [Log("detailed")]
        public string Token { get => ixr; set => ixr = value; }

        [Log("detailed")]
        public int Count => batchnumbers.Count;

        [Log("detailed")]
        public string BatchNumber { get => batchnumbers.BatchNumber; set => batchnumbers.BatchNumber = value; }

        [Log("detailed")]
        public string ManufacturerSerialNumber
        {
            get => batchnumbers.ManufacturerSerialNumber;
            set => batchnumbers.ManufacturerSerialNumber = value;
        }

        [Log("detailed")]
        public string InternalSerialNumber { get => batchnumbers.InternalSerialNumber; set => batchnumbers.InternalSerialNumber = value; }

        [Log("detailed")]
        public DateTime ExpiryDate { get => batchnumbers.ExpiryDate; set => batchnumbers.ExpiryDate = value; }

        [Log("detailed")]
        public DateTime ManufacturingDate { get => batchnumbers.ManufacturingDate; set => batchnumbers.ManufacturingDate = value; }

        [Log("detailed")]
        public DateTime AddmisionDate { get => batchnumbers.AddmisionDate; set => batchnumbers.AddmisionDate = value; }

        [Log("detailed")]
        public string Location { get => batchnumbers.Location; set => batchnumbers.Location = value; }

        [Log("detailed")]
        public string Notes { get => batchnumbers.Notes; set => batchnumbers.Notes = value; }

        [Log("detailed")]
        public double Quantity { get => batchnumbers.Quantity; set => batchnumbers.Quantity = value; }

        [Log("detailed")]
        public int BaseLineNumber { get => batchnumbers.BaseLineNumber; set => batchnumbers.BaseLineNumber = value; }

        [Log("detailed")]
        public BaseLayer.DI.UserFields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    // Built once per cached value, from whichever line batchnumbers is positioned
                    // on at that moment, with this wrapper as parent.
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(batchnumbers.UserFields, this);
                    // The descriptor keeps the property name and a delegate that reads UserFields
                    // again from the current batchnumbers, rather than a fixed COM reference.
                    disposables.Add(new DisposeDecriptor {BaseObject = userfields, GetOriginSAPValueMethod = () => batchnumbers.UserFields, NameProperty = "UserFields"});
                }
                return userfields;
            }
        }

        private BaseLayer.DI.UserFields userfields;

        [Log("detailed")]
        public int TrackingNote { get => batchnumbers.TrackingNote; set => batchnumbers.TrackingNote = value; }

        [Log("detailed")]
        public int TrackingNoteLine { get => batchnumbers.TrackingNoteLine; set => batchnumbers.TrackingNoteLine = value; }

        [Log("detailed")]
        public void SetCurrentLine(int LineNum)
        {
            // Clearing the cache makes the next UserFields access wrap the COM object's UserFields
            // again after the cursor moves.
            if (userfields != null)
                userfields = null;
            batchnumbers.SetCurrentLine(LineNum);
            // Execute receives the method name only after the COM call has returned without
            // throwing.
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        [Log("detailed")]
        public void Add()
        {
            // Cleared for the same reason as in SetCurrentLine, since Add also changes which line
            // the COM object exposes.
            if (userfields != null)
                userfields = null;
            batchnumbers.Add();
            Execute(OriginalSapObject, "Add");
        }

        [Log("detailed")]
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // After this, every property that forwards to batchnumbers dereferences null.
            OriginalSapObject = null;
        }

        [Log("detailed")]
        public override object GetOriginalSapObject() => batchnumbers;

        /// <summary>
        /// The dynamic cast defers the type check to runtime, so an object not convertible to
        /// SAPbobsCOM.BatchNumbers fails here rather than at compile time.
        /// </summary>
        [Log("detailed")]
        public override void SetOriginalSapObject(object newObject) => batchnumbers = (dynamic)newObject;
    }
}
