/*
 * Wraps an SAPbobsCOM.FIFOLayers COM object so it can be used through the
 * CylaLia.BaseLayer.DI.FIFOLayers interface. Most properties read and write straight through to
 * the wrapped object, while Token lives only in this wrapper. Add and SetCurrentLine call the COM
 * method first and then pass the wrapped object and method name to the inherited Execute.
 * DisposeImp releases the COM object and clears the reference, so the wrapper should not be used
 * after it.
 */
using System;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;
using System.Diagnostics.CodeAnalysis;

namespace CylaLia.SAP
{
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "<Zawieszenie>")]
    [Wraps(WrapperType = typeof(SAPbobsCOM.FIFOLayers))]
    class FIFOLayersSap : BaseCOMBridge, CylaLia.BaseLayer.DI.FIFOLayers
    {


        /// <summary>
        /// Every property except Token goes through this reference, and SetOriginalSapObject may
        /// replace it.
        /// </summary>
        private SAPbobsCOM.FIFOLayers fifolayers;
        /// <summary>
        /// Shares storage with fifolayers, so a change through either is seen by all members.
        /// </summary>
        public SAPbobsCOM.FIFOLayers OriginalSapObject { get => fifolayers; private set => fifolayers = value; }




        [Log(LogLevel.Warning)]
        [Log(LogLevel.Debug)]
        public FIFOLayersSap(SAPbobsCOM.FIFOLayers __fifolayers)
        {
            fifolayers = __fifolayers;
        }




        /// <summary>
        /// Kept only in the wrapper and never written to the COM object.
        /// </summary>
        private String token;





        [Log(LogLevel.Warning)]
        [Log(LogLevel.Debug)]
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        [Log(LogLevel.Warning)]
        [Log(LogLevel.Debug)]
        public int TransactionSequenceNum
        {
            get { return fifolayers.TransactionSequenceNum; }
            set { fifolayers.TransactionSequenceNum = value; }
        }

        [Log(LogLevel.Warning)]
        [Log(LogLevel.Debug)]
        public int LayerID
        {
            get { return fifolayers.LayerID; }
            set { fifolayers.LayerID = value; }
        }

        [Log(LogLevel.Warning)]
        [Log(LogLevel.Debug)]
        public double Quantity
        {
            get { return fifolayers.Quantity; }
            set { fifolayers.Quantity = value; }
        }

        [Log(LogLevel.Warning)]
        [Log(LogLevel.Debug)]
        public double Price
        {
            get { return fifolayers.Price; }
            set { fifolayers.Price = value; }
        }

        [Log(LogLevel.Warning)]
        [Log(LogLevel.Debug)]
        public double LineTotal
        {
            get { return fifolayers.LineTotal; }
            set { fifolayers.LineTotal = value; }
        }

        [Log(LogLevel.Warning)]
        [Log(LogLevel.Debug)]
        public int Count
        {
            // Read-only, because only a getter is defined here.
            get { return fifolayers.Count; }
        }

        [Log(LogLevel.Warning)]
        [Log(LogLevel.Debug)]
        public int BaseLine
        {
            get { return fifolayers.BaseLine; }
            set { fifolayers.BaseLine = value; }
        }

        [Log(LogLevel.Warning)]
        [Log(LogLevel.Debug)]
        public void Add()
        {
            fifolayers.Add();
            // Execute runs only after the COM Add call has returned without throwing.
            Execute(OriginalSapObject, "Add");
        }

        [Log(LogLevel.Warning)]
        [Log(LogLevel.Debug)]
        public void SetCurrentLine(int LineNum)
        {
            fifolayers.SetCurrentLine(LineNum);
            // The string given to Execute is the name of the COM method just called.
            Execute(OriginalSapObject, "SetCurrentLine");
        }




        [Log(LogLevel.Warning)]
        [Log(LogLevel.Debug)]
        public override void DisposeImp()
        {
            // Releases the COM object before the reference is cleared, since clearing it first
            // would leave nothing to release.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        [Log(LogLevel.Warning)]
        [Log(LogLevel.Debug)]
        public override object GetOriginalSapObject() { return OriginalSapObject; }

        [Log(LogLevel.Warning)]
        [Log(LogLevel.Debug)]
        public override void SetOriginalSapObject(object newObject) { fifolayers = (dynamic)newObject; }






    }
}
