/*
 * Adapts the SAP Business One DI API tax invoice document-references collection to the
 * CylaLia.BaseLayer.DI interface by forwarding each member to one held COM object. Enum values are
 * translated in both directions through Wrapper.ConvertEnum. Add and SetCurrentLine first call the
 * COM method, then hand the object and method name to the inherited Execute. DisposeImp releases
 * the COM object and clears the shared field.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{

    [Wraps(WrapperType = typeof(SAPbobsCOM.TaxInvoice_DocumentReferences))]
    class TaxInvoice_DocumentReferencesSap
        : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxInvoice_DocumentReferences
    {
        private SAPbobsCOM.TaxInvoice_DocumentReferences taxinvoice_documentreferences;
        /// <summary>
        /// Kept only in this wrapper; no member here passes it to the COM object.
        /// </summary>
        private string token;
        public SAPbobsCOM.TaxInvoice_DocumentReferences OriginalSapObject { get { return taxinvoice_documentreferences; } private set { taxinvoice_documentreferences = value; } }

        public TaxInvoice_DocumentReferencesSap(SAPbobsCOM.TaxInvoice_DocumentReferences __taxinvoice_documentreferences) { taxinvoice_documentreferences = __taxinvoice_documentreferences; }

        public string Token { get => token; set => token = value; }

        public int Count => taxinvoice_documentreferences.Count;

        public int DocEntry => taxinvoice_documentreferences.DocEntry;

        public int LineNumber => taxinvoice_documentreferences.LineNumber;

        public int ReferencedDocEntry { get => taxinvoice_documentreferences.ReferencedDocEntry; set => taxinvoice_documentreferences.ReferencedDocEntry = value; }

        public int ReferencedDocNumber => taxinvoice_documentreferences.ReferencedDocNumber;

        public string ExternalReferencedDocNumber { get => taxinvoice_documentreferences.ExternalReferencedDocNumber; set => taxinvoice_documentreferences.ExternalReferencedDocNumber = value; }

        /// <summary>
        /// The two enums are distinct types, so the getter converts the SAP value into the
        /// base-layer enum and the setter converts back.
        /// </summary>
        public CylaLia.BaseLayer.DI.ReferencedObjectTypeEnum ReferencedObjectType { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ReferencedObjectTypeEnum>(taxinvoice_documentreferences.ReferencedObjectType); set => taxinvoice_documentreferences.ReferencedObjectType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ReferencedObjectTypeEnum>(value); }

        public DateTime IssueDate { get => taxinvoice_documentreferences.IssueDate; set => taxinvoice_documentreferences.IssueDate = value; }

        public string Remark { get => taxinvoice_documentreferences.Remark; set => taxinvoice_documentreferences.Remark = value; }

        public string CardCode { get => taxinvoice_documentreferences.CardCode; set => taxinvoice_documentreferences.CardCode = value; }

        public void Add()
        {
            taxinvoice_documentreferences.Add();
            Execute(OriginalSapObject, "Add");

        }

        public void SetCurrentLine(int LineNum)
        {
            // Moves the collection to the given line, so later property reads and writes apply to
            // that line.
            taxinvoice_documentreferences.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");

        }
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Goes through the private setter, so this nulls the same field that every forwarding
            // member reads.
            OriginalSapObject = null;

        }
        public override object GetOriginalSapObject() { return taxinvoice_documentreferences; }
        /// <summary>
        /// The dynamic cast defers the type check to run time, where an object not of the COM
        /// interface type throws on assignment.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) { taxinvoice_documentreferences = (dynamic)newObject; }
    }
}
