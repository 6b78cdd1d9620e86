/*
 * Wraps one SAPbobsCOM bin-allocation collection behind the DocumentLinesBinAllocations interface.
 * Each property reads or writes straight through to the held COM object, and the yes/no flag is
 * converted between the two enum types. SetCurrentLine and Add call the COM method first, then
 * pass the object and method name to the inherited Execute. Disposal releases the COM object and
 * clears the reference.
 */
namespace CylaLia.SAP {
    using System;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;

    /// <summary>
    ///     Wrapperklasa dla SAPbobsCOM.DocumentLinesBinAllocations
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.DocumentLinesBinAllocations))]
    internal class DocumentLinesBinAllocationsSap : BaseCOMBridge, DocumentLinesBinAllocations {

        /// <summary>
        /// The single COM object that every forwarding member uses. SetOriginalSapObject replaces
        /// it, and DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.DocumentLinesBinAllocations documentlinesbinallocations;

        /// <summary>
        ///     ORYGINALNY, wrapowany obiekt w SAP (SAPbobsCOM), DO STUDIOWANIA
        /// </summary>
        public SAPbobsCOM.DocumentLinesBinAllocations OriginalSapObject {
            get => this.documentlinesbinallocations;

            private set => this.documentlinesbinallocations = value;
        }

        /// <summary>
        ///     Konstruktor wrapu
        /// </summary>
        /// <param name="__documentlinesbinallocations">Obiekt SAPbobsCOM</param>
        public DocumentLinesBinAllocationsSap(SAPbobsCOM.DocumentLinesBinAllocations __documentlinesbinallocations) {
            this.documentlinesbinallocations = __documentlinesbinallocations;
        }
        
		#region DocumentLinesBinAllocations Members

        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;
        public string Token {
            get => this.token;

            set => this.token = value;
        }

        public int Count => this.documentlinesbinallocations.Count;

        public int BinAbsEntry {
            get => this.documentlinesbinallocations.BinAbsEntry;

            set => this.documentlinesbinallocations.BinAbsEntry = value;
        }

        public double Quantity {
            get => this.documentlinesbinallocations.Quantity;

            set => this.documentlinesbinallocations.Quantity = value;
        }

        public BoYesNoEnum AllowNegativeQuantity {
            // The value is converted in both directions, so the wrapper's BoYesNoEnum and the
            // SAPbobsCOM one must stay compatible for ConvertEnum.
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.documentlinesbinallocations.AllowNegativeQuantity);

            set => this.documentlinesbinallocations.AllowNegativeQuantity = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public int SerialAndBatchNumbersBaseLine {
            get => this.documentlinesbinallocations.SerialAndBatchNumbersBaseLine;

            set => this.documentlinesbinallocations.SerialAndBatchNumbersBaseLine = value;
        }

        public int BaseLineNumber {
            get => this.documentlinesbinallocations.BaseLineNumber;
            set => this.documentlinesbinallocations.BaseLineNumber = value;
        }

        public void SetCurrentLine(int LineNum) {
            this.documentlinesbinallocations.SetCurrentLine(LineNum);
            // Execute runs only after the COM call returns, so it sees the object already
            // positioned on the requested line.
            this.Execute(this.OriginalSapObject, "SetCurrentLine");
        }

        public void Add() {
            this.documentlinesbinallocations.Add();
            this.Execute(this.OriginalSapObject, "Add");
        }

        #endregion

        public override void DisposeImp() {
            // Once the reference is cleared, any member that forwards to the COM object hits a
            // null reference, so the wrapper must not be used after disposal.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => this.documentlinesbinallocations;

        public override void SetOriginalSapObject(object newObject) {
            // Assigning through dynamic performs the conversion at runtime, so an object of the
            // wrong type throws here rather than at compile time.
            this.documentlinesbinallocations = (dynamic) newObject;
        }

    }

}
