/*
 * Adapts a SAPbobsCOM EWBTransporter_Line COM object to the EWBTransporter_Line interface by
 * forwarding property reads, writes and XML calls to the single wrapped instance held in
 * ewbtransporter_line. The XML methods that write a file or load data also pass the wrapped object
 * and the method name to the base class's Execute afterwards, while the string-returning ones do
 * not. DisposeImp releases the COM object and clears the reference, so any forwarding member used
 * after it throws a NullReferenceException.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.EWBTransporter_Line))]
    internal class EWBTransporter_LineSap : BaseCOMBridge, EWBTransporter_Line
    {
        #region Fields

        SAPbobsCOM.EWBTransporter_Line ewbtransporter_line;
        public SAPbobsCOM.EWBTransporter_Line OriginalSapObject { get => ewbtransporter_line; private set => ewbtransporter_line = value; }
        #endregion

        public EWBTransporter_LineSap(SAPbobsCOM.EWBTransporter_Line __ewbtransporter_line)
        {
            ewbtransporter_line = __ewbtransporter_line;
        }

        #region Properties
        /// <summary>
        /// Kept only in the wrapper; the value is never passed to the COM object.
        /// </summary>
        private string token;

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

        /// <summary>
        /// Read-only here: only getters forward to the COM object for the entry and line
        /// identifiers.
        /// </summary>
        public int AbsEntry { get { return ewbtransporter_line.AbsEntry; } }

        public int LineNumber { get { return ewbtransporter_line.LineNumber; } }

        public int Mode
        {
            get { return ewbtransporter_line.Mode; }
            set { ewbtransporter_line.Mode = value; }
        }

        public string VehicleType
        {
            get { return ewbtransporter_line.VehicleType; }
            set { ewbtransporter_line.VehicleType = value; }
        }

        public string VehicleNo
        {
            get { return ewbtransporter_line.VehicleNo; }
            set { ewbtransporter_line.VehicleNo = value; }
        }

        #endregion



        #region Methods

        public void ToXMLFile(string bstrFileName)
        {
            ewbtransporter_line.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns, so a call that throws is not reported to
            // Execute.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return ewbtransporter_line.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return ewbtransporter_line.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            ewbtransporter_line.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            ewbtransporter_line.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        #endregion

        #region Base class Methods
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return ewbtransporter_line;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object that does not implement the SAP
            // interface throws here rather than at compile time.
            ewbtransporter_line = (dynamic)newObject;
        }
        #endregion


    }
}
