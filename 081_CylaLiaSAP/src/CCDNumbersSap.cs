/*
 * Wraps an SAP Business One DI API CCDNumbers COM object behind the
 * CylaLia.BaseLayer.DI.CCDNumbers interface, passing every property read and write straight
 * through to it. SetCurrentLine and Add call the COM method first, then hand the object and the
 * operation's name to the base class's Execute. The object lives in one field, which is read by
 * both OriginalSapObject and GetOriginalSapObject.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CCDNumbers))]
    [Log]
    internal class CCDNumbersSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CCDNumbers
    {
        
        /// <summary>
        /// Every member forwards to this reference. DisposeImp sets it to null, and
        /// SetOriginalSapObject can replace it.
        /// </summary>
        private SAPbobsCOM.CCDNumbers ccdnumbers;
        /// <summary>
        /// Token is held only on this wrapper and is never sent to the COM object.
        /// </summary>
        private string token;
        public SAPbobsCOM.CCDNumbers OriginalSapObject
        {
            get { return this.ccdnumbers; }
            private set { ccdnumbers = value; }
        }
        public CCDNumbersSap(SAPbobsCOM.CCDNumbers __ccdnumbers)
        {
            this.ccdnumbers = __ccdnumbers;
        }

        #region Token
        public string Token
        {
            get { return this.token; }
            set { this.token = value; }
        }
        #endregion

        #region Properties

        public int Count
        {
            get { return ccdnumbers.Count; }
        }

        public int TrackingNote
        {
            get { return ccdnumbers.TrackingNote; }
            set { ccdnumbers.TrackingNote = value; }
        }

        public int TrackingNoteLine
        {
            get { return ccdnumbers.TrackingNoteLine; }
            set { ccdnumbers.TrackingNoteLine = value; }
        }

        public string CCDNumber
        {
            get { return ccdnumbers.CCDNumber; }
            set { ccdnumbers.CCDNumber = value; }
        }

        public double Quantity
        {
            get { return ccdnumbers.Quantity; }
            set { ccdnumbers.Quantity = value; }
        }

        public string CountryOfOrigin
        {
            get { return ccdnumbers.CountryOfOrigin; }
            set { ccdnumbers.CountryOfOrigin = value; }
        }

        public int SubLineNumber
        {
            get { return ccdnumbers.SubLineNumber; }
            set { ccdnumbers.SubLineNumber = value; }
        }

        #endregion

        public void SetCurrentLine(int LineNum)
        {
            ccdnumbers.SetCurrentLine(LineNum);
            // Execute runs only after the COM call returns, and it gets the same object that was
            // just moved.
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {
            ccdnumbers.Add();
            Execute(OriginalSapObject, "Add");
        }

        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared, so the release still has
            // the live object.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return ccdnumbers;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked at runtime, so an object of any other type throws here.
            ccdnumbers = (dynamic)newObject;
        }
    }
}
