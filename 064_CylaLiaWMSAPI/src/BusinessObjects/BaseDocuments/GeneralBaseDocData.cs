/*
 * Plain data carriers with no behavior. A base document header holds its DocEntry plus three
 * collections: document-level expenses, item lines and special lines. Each item line can also
 * carry its own list of line expenses. A separate flat class describes one open line of a base
 * document for an inventory transfer, keyed by document number and line number rather than by
 * entry.
 */
using System.Collections.Generic;
using CylaLia.BaseLayer.DI;

namespace CylaLia.WMS.API.BusinessObjects.BaseDocuments
{
    public class GeneralBaseDocData
    {

        public int DocEntry { get; set; }
        public IEnumerable<BaseDocumentExpenses> DocExpenses { get; set; }
        /// <summary>
        /// Lines and SpecialLines are separate collections; special lines are tied to item lines
        /// only through AfterLineNumber, not by nesting.
        /// </summary>
        public IEnumerable<GeneralBaseDocLineData> Lines { get; set; }
        public IEnumerable<BaseDocumentSpecialLines> SpecialLines { get; set; }
    }

    public class GeneralBaseDocLineData
    {
        public string ItemCode { get; set; }
        public int LineNum { get; set; }
        public double RemainingOpenInventoryQuantity { get; set; }
        public double RemainingOpenQuantity { get; set; }
        public double UnitsOfMeasurment { get; set; }
        public BoItemTreeTypes TreeType { get; set; }
        public double Quantity { get; set; }
        public string WarehouseCode { get; set; }
        public string Currency { get; set; }
        public double UnitPrice { get; set; }
        public double Price { get; set; }

        public string U_Revision { get; set; }
        public string U_RevisionName { get; set; }
        /// <summary>
        /// Unlike the header collections, this is a List, so callers can add line expenses in
        /// place.
        /// </summary>
        public List<BaseDocumentLineExpenses> LineExpenses { get; set; }


    }

    public class BaseDocumentExpenses
    {
        public int ExpenseCode { get; set; }
        public double LineTotal { get; set; }
        public string Project { get; set; }
        public string Remarks { get; set; }
        public string TaxCode { get; set; }
        public string VatGroup { get; set; }
        public BoStatus Status { get; set; }
        public int LineNum { get; set; }

    }
    public class BaseDocumentSpecialLines
    {
        public int AfterLineNumber { get; set; }
        public string LineText { get; set; }
        public BoDocSpecialLineType LineType { get; set; }


    }
    public class BaseDocumentLineExpenses
    {
        public int ExpenseCode { get; set; }
        public int GroupCode { get; set; }
        public string VatGroup { get; set; }
        public double LineTotal { get; set; }
        public string DistributionRule { get; set; }
    }

    /// <summary>
    /// Does not reuse GeneralBaseDocLineData; it carries its own unit-of-measure entry and
    /// base-units flag instead of a units value.
    /// </summary>
    public class InventoryTransferBaseDocData
    {
        public int DocNum { get; set; }
        public int LineNum { get; set; }
        public string ItemCode { get; set; }
        public double RemainingOpenQuantity { get; set; }
        public int UoMEntry { get; set; }
        public BoYesNoEnum UseBaseUnits { get; set; }
    }
}
