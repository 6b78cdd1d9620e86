using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using Memory = CylaLia.SAP.Common.Memory;
namespace CylaLia.SAP
{
    /// <summary>
    /// Every member forwards to the wrapped COM object, so a call made after DisposeImp fails on a
    /// null reference.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.ProductionOrders_DocumentReferences))]
    internal class ProductionOrders_DocumentReferencesSap : BaseCOMBridge, ProductionOrders_DocumentReferences
    {
        private SAPbobsCOM.ProductionOrders_DocumentReferences productionorders_documentreferences;
        /// <summary>
        /// productionorders_documentreferences Object
        /// </summary>
        public SAPbobsCOM.ProductionOrders_DocumentReferences OriginalSapObject { get => productionorders_documentreferences; private set => productionorders_documentreferences = value; }
        public ProductionOrders_DocumentReferencesSap(SAPbobsCOM.ProductionOrders_DocumentReferences __productionorders_documentreferences) : base()
        {
            this.productionorders_documentreferences = __productionorders_documentreferences;
        }
        #region implemenation
        /// <summary>
        /// Token
        /// </summary>
        private string token;
        public string Token
        {
            get => this.token;
            set => this.token = value;
        }
        /// <summary>
        /// Current count of rows in the object
        /// </summary>
        public int Count { get => productionorders_documentreferences.Count; }
        /// <summary>
        /// DocEntry
        /// </summary>
        public int DocEntry
        {
            // DocEntry, LineNumber and ReferencedDocNumber are read-only here. They are read from
            // whichever row is current, as set by SetCurrentLine or Add.
            get => productionorders_documentreferences.DocEntry;
        }
        /// <summary>
        /// LineNumber
        /// </summary>
        public int LineNumber
        {
            get => productionorders_documentreferences.LineNumber;
        }
        /// <summary>
        /// For internal use.
        /// </summary>
        public int ReferencedDocEntry
        {
            get => productionorders_documentreferences.ReferencedDocEntry;
            set => productionorders_documentreferences.ReferencedDocEntry = value;
        }
        /// <summary>
        /// For internal use.
        /// </summary>
        public int ReferencedDocNumber
        {
            get => productionorders_documentreferences.ReferencedDocNumber;
        }
        /// <summary>
        /// Document number of the external document that refreenced by this production order (For example: Purchase Document, Sales Document).
        /// </summary>
        public string ExternalReferencedDocNumber
        {
            get => productionorders_documentreferences.ExternalReferencedDocNumber;
            set => productionorders_documentreferences.ExternalReferencedDocNumber = value;
        }
        /// <summary>
        /// Type of the exteran document
        /// </summary>
        public ReferencedObjectTypeEnum ReferencedObjectType
        {
            // The enum is converted in both directions by ConvertEnum, so this wrapper's
            // ReferencedObjectTypeEnum has to keep values that map onto the SAPbobsCOM enum.
            get => Wrapper.Wrapper.ConvertEnum<ReferencedObjectTypeEnum>((object)productionorders_documentreferences.ReferencedObjectType);
            set => productionorders_documentreferences.ReferencedObjectType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ReferencedObjectTypeEnum>((object)value);
        }
        /// <summary>
        /// Issue Date
        /// </summary>
        public System.DateTime IssueDate
        {
            get => productionorders_documentreferences.IssueDate;
            set => productionorders_documentreferences.IssueDate = value;
        }
        /// <summary>
        /// Remark related to the reference.
        /// </summary>
        public string Remark
        {
            get => productionorders_documentreferences.Remark;
            set => productionorders_documentreferences.Remark = value;
        }
        /// <summary>
        /// Adds a new row to the collection
        /// </summary>
        public void Add()
        {
            productionorders_documentreferences.Add();
            // Execute runs after the COM call so that the outcome of Add is checked immediately,
            // before any field is set on the new row.
            Execute(OriginalSapObject, nameof(Add));
        }
        /// <summary>
        /// Removes the current row
        /// </summary>
        public void Delete()
        {
            productionorders_documentreferences.Delete();
            // Error checking follows the Delete call, so a failed removal is reported here and not
            // at the next row operation.
            Execute(OriginalSapObject, nameof(Delete));
        }
        /// <summary>
        /// Sets the current position to a specified line of the object collection
        /// </summary>
        /// <param name="LineNum">Current position</param>
        public void SetCurrentLine(int LineNum)
        {
            productionorders_documentreferences.SetCurrentLine(LineNum);
            // The position change is checked right away, because an invalid LineNum would
            // otherwise leave later getters and setters working on an unexpected row.
            Execute(OriginalSapObject, nameof(SetCurrentLine));
        }
        /// <summary>
        /// Disposes the original sap object
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // The field is reset after release so that the wrapper no longer hands out a COM
            // object that has already been freed. Afterwards GetOriginalSapObject returns null and
            // every passthrough member fails.
            OriginalSapObject = default(SAPbobsCOM.ProductionOrders_DocumentReferences);
        }
        /// <summary>
        /// Returns the wrapped original sap object.
        /// </summary>
        /// <returns></returns>
        public override object GetOriginalSapObject()
        {
            return productionorders_documentreferences;
        }
        /// <summary>
        /// Sets the sap object, should in derived classes return assigned object to the 
        /// class variable.
        /// </summary>
        /// <param name="newObject"></param>
        public override void SetOriginalSapObject(object newObject)
        {
            dynamic onewObject = newObject;
            // Assigning through dynamic makes the conversion to the COM interface happen at
            // runtime, so an object of the wrong type fails here rather than at compile time. The
            // object previously held is not released by this method.
            productionorders_documentreferences = onewObject;
        }
        #endregion
    }
}
