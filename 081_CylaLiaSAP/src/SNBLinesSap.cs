/*
 * Wraps a SAP Business One DI API SNBLines COM object so it can be used through the CylaLia
 * SNBLines interface. Most properties read or write straight through to the wrapped object. Add
 * and SetCurrentLine first call the native method and then pass the wrapped object and the
 * method's name to the base class's Execute. DisposeImp releases the COM object and clears the
 * reference.
 */
using System;

using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;




namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.SNBLines))]
    class SNBLinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.SNBLines
    {
        public SAPbobsCOM.SNBLines OriginalSapObject
        {
            get
            {
                return snblines;
            }
            private set
            {
                snblines = value;
            }
        }
        /// <summary>
        /// Every forwarding member reads this field, so once DisposeImp has set it to null, any
        /// further property or method call throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.SNBLines snblines;
        /// <summary>
        /// Kept only in this wrapper and never passed to the COM object.
        /// </summary>
        private string token;

        #region Constructors
        public SNBLinesSap(SAPbobsCOM.SNBLines __snblines)
        {
            snblines = __snblines;
        }
        #endregion
       #region BusinessLayer.DataLayer.SNBLinesSap Members
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        public int Count
        {
            get { return snblines.Count; }
        }

        public int SnbAbsEntry
        {
            get { return snblines.SnbAbsEntry; }
            set { snblines.SnbAbsEntry = value; }
        }

        public double NewCost
        {
            get { return snblines.NewCost; }
            set { snblines.NewCost = value; }
        }

        public double DebitCredit
        {
            get { return snblines.DebitCredit; }
            set { snblines.DebitCredit = value; }
        }

        public int SystemNumber
        {
            get { return snblines.SystemNumber; }
        }

        public string LotNumber
        {
            get { return snblines.LotNumber; }
        }

        public string ManufactureNumber
        {
            get { return snblines.ManufactureNumber; }
        }

        public DateTime AdmissionDate
        {
            get { return snblines.AdmissionDate; }
        }

        public DateTime ExpirationDate
        {
            get { return snblines.ExpirationDate; }
        }

        public int BaseLine
        {
            get { return snblines.BaseLine; }
            set { snblines.BaseLine = value; }
        }

        /// <summary>
        /// The native Add runs before Execute, so Execute receives the object as it is after the
        /// line was added.
        /// </summary>
        public void Add()
        {
            snblines.Add();
            Execute(OriginalSapObject, "Add");
        }

        public void SetCurrentLine(int LineNum)
        {
            snblines.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }
#endregion
        #region CylaLia ASP Members
        /// <summary>
        /// Released through OriginalSapObject, whose setter then sets the same backing field to
        /// null.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return snblines;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast goes through dynamic, so an object of the wrong type fails at runtime
            // rather than at compile time.
            snblines = (SAPbobsCOM.SNBLines)(dynamic)newObject;
        }
        #endregion
    }
}
