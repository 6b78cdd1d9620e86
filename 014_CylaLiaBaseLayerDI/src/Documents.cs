#pragma warning disable 1591

namespace CylaLia.BaseLayer.DI
{
    using System;
    
    /// <summary>
    /// Represents the Lines of the document. Each document can have one or more lines.
    /// </summary>
    [SAP]
    public interface Document_Lines : System.IDisposable, IBaseSap
    {
        /// <returns>Integer</returns>
        int LineNum
        {
            // There is no setter, so a row cannot be renumbered through this interface; moving to
            // another row goes through SetCurrentLine, whose parameter carries the same name.
            get;
        }

        /// <returns>string</returns>
        string ItemCode
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string ItemDescription
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double Quantity
        {
            // Quantity and InventoryQuantity further down are both settable plain doubles with no
            // declared range, so the type itself rejects neither zero nor negative values, and
            // nothing here keeps the two in step.
            get;
            set;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime ShipDate
        {
            // A non-nullable System.DateTime, so an unset ship date cannot be expressed as null; a
            // read always yields some DateTime value, and callers must tell "not set" apart by
            // value, not by null.
            get;
            set;
        }

        /// <returns>Double</returns>
        double Price
        {
            // Price, PriceAfterVAT, UnitPrice and GrossPrice are four separately settable doubles
            // on the same row, and nothing in these declarations relates them, so setting one does
            // not tell a caller how the others change.
            get;
            set;
        }

        /// <returns>Double</returns>
        double PriceAfterVAT
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string Currency
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double Rate
        {
            // Rate is a double and Currency above is a string; the two are independent setters,
            // and nothing here requires them to be set together.
            get;
            set;
        }

        /// <returns>Double</returns>
        double DiscountPercent
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string VendorNum
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string SerialNum
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string WarehouseCode
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int SalesPersonCode
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double CommisionPercent
        {
            get;
            set;
        }

        /// <returns>BoItemTreeTypes</returns>
        BoItemTreeTypes TreeType
        {
            // BoItemTreeTypes is exposed without a setter, so a row's tree type can be inspected
            // here but not chosen.
            get;
        }

        /// <returns>string</returns>
        string AccountCode
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum UseBaseUnits
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string SupplierCatNum
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string CostingCode
        {
            // CostingCode is the first of five separate string properties, with CostingCode2 to
            // CostingCode5 further down and a parallel COGSCostingCode set; none of them is an
            // array, so code that fills them in a loop must name each property explicitly.
            get;
            set;
        }

        /// <returns>string</returns>
        string ProjectCode
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string BarCode
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string VatGroup
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double Height1
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int Hight1Unit
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double Height2
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int Height2Unit
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double Lengh1
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int Lengh1Unit
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double Lengh2
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int Lengh2Unit
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double Weight1
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int Weight1Unit
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double Weight2
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int Weight2Unit
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double Factor1
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double Factor2
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double Factor3
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double Factor4
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int BaseType
        {
            // BaseType, BaseEntry and BaseLine are three independently settable ints; none is
            // derived from another in these declarations, so a caller that needs all three must
            // assign each one.
            get;
            set;
        }

        /// <returns>Integer</returns>
        int BaseEntry
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int BaseLine
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double Volume
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int VolumeUnit
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int Count
        {
            // Count sits on the same object as the per-row fields, so it describes the whole row
            // collection while the other properties describe only the current row.
            get;
        }

        /// <returns>UserFields</returns>
        UserFields UserFields
        {
            // Get-only: the UserFields object belongs to the row and is worked on through its own
            // members instead of being replaced.
            get;
        }

        /// <returns>Double</returns>
        double Width1
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int Width1Unit
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double Width2
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int Width2Unit
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string Address
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string TaxCode
        {
            get;
            set;
        }

        /// <returns>BoTaxTypes</returns>
        BoTaxTypes TaxType
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum TaxLiable
        {
            // TaxLiable can be set on a line here, while the property of the same name on
            // Document_LinesAdditionalExpenses below is read-only.
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum PickStatus
        {
            // PickStatus here is a BoYesNoEnum, while PickStatusEx further down reports a
            // BoDocumentLinePickStatus; both have getters only, as do PickQuantity and
            // PickListIdNumber.
            get;
        }

        /// <returns>Double</returns>
        double PickQuantity
        {
            get;
        }

        /// <returns>Integer</returns>
        int PickListIdNumber
        {
            get;
        }

        /// <returns>string</returns>
        string OriginalItem
        {
            // OriginalItem is read-only, unlike ItemCode above, so the row's current item can be
            // changed while this value can only be read back.
            get;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum BackOrder
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string FreeText
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int ShippingMethod
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int POTargetNum
        {
            // POTargetNum is an int, but POTargetEntry and POTargetRowNum below are strings, so
            // comparing them with integer keys needs a conversion; none of the three can be set.
            get;
        }

        /// <returns>string</returns>
        string POTargetEntry
        {
            get;
        }

        /// <returns>string</returns>
        string POTargetRowNum
        {
            get;
        }

        /// <returns>SerialNumbers</returns>
        SerialNumbers SerialNumbers
        {
            // SerialNumbers and BatchNumbers below are get-only, so the row keeps its own
            // collection objects and callers work on the returned objects instead of assigning new
            // ones.
            get;
        }

        /// <returns>BatchNumbers</returns>
        BatchNumbers BatchNumbers
        {
            get;
        }

        /// <returns>Document_LinesAdditionalExpenses</returns>
        Document_LinesAdditionalExpenses Expenses
        {
            // Returns the Document_LinesAdditionalExpenses interface declared further down, a
            // second row-cursor object nested under this row object; it cannot be replaced, only
            // worked on through its own SetCurrentLine and Add.
            get;
        }

        /// <returns>BoCorInvItemStatus</returns>
        BoCorInvItemStatus CorrectionInvoiceItem
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double CorrInvAmountToStock
        {
            // CorrInvAmountToStock and CorrInvAmountToDiffAcct are separate settable doubles next
            // to CorrectionInvoiceItem; nothing in the declarations makes them sum to any other
            // amount on the row.
            get;
            set;
        }

        /// <returns>Double</returns>
        double CorrInvAmountToDiffAcct
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double AppliedTax
        {
            // AppliedTax, AppliedTaxFC and AppliedTaxSC all have getters only, so these amounts
            // can be read back but never supplied through this interface.
            get;
        }

        /// <returns>Double</returns>
        double AppliedTaxFC
        {
            get;
        }

        /// <returns>Double</returns>
        double AppliedTaxSC
        {
            get;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum WTLiable
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double EqualizationTaxPercent
        {
            // EqualizationTaxPercent and its FC and SC totals are read-only, as is
            // TotalEqualizationTax further down.
            get;
        }

        /// <returns>Double</returns>
        double TotalEqualizationTaxFC
        {
            get;
        }

        /// <returns>Double</returns>
        double TotalEqualizationTaxSC
        {
            get;
        }

        /// <returns>Double</returns>
        double NetTaxAmount
        {
            // NetTaxAmount and NetTaxAmountFC below both have setters, but NetTaxAmountSC has only
            // a getter, so just two of the three can be supplied.
            get;
            set;
        }

        /// <returns>Double</returns>
        double NetTaxAmountFC
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double NetTaxAmountSC
        {
            get;
        }

        /// <returns>Double</returns>
        double LineTotal
        {
            // LineTotal is writable, as are RowTotalFC, GrossTotal and GrossTotalFC further down,
            // while RowTotalSC and GrossTotalSC are read-only; several totals on one row can
            // therefore be set independently.
            get;
            set;
        }

        /// <returns>Double</returns>
        double TaxPercentagePerRow
        {
            // TaxPercentagePerRow and TaxTotal can both be set, whereas TaxPerUnit and
            // TotalInclTax further down can only be read.
            get;
            set;
        }

        /// <returns>Double</returns>
        double TaxTotal
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum DeferredTax
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double TotalEqualizationTax
        {
            get;
        }

        /// <returns>string</returns>
        string MeasureUnit
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double UnitsOfMeasurment
        {
            // UnitsOfMeasurment is a settable double while MeasureUnit above is a settable string,
            // so the unit text and the numeric value are supplied separately.
            get;
            set;
        }

        /// <returns>Double</returns>
        double ExciseAmount
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double TaxPerUnit
        {
            // Read-only, like TotalInclTax below; neither accepts a value from callers.
            get;
        }

        /// <returns>Double</returns>
        double TotalInclTax
        {
            get;
        }

        /// <returns>string</returns>
        string CountryOrg
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string SWW
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum ConsumerSalesForecast
        {
            get;
            set;
        }

        /// <returns>WithholdingTaxLines</returns>
        WithholdingTaxLines WithholdingTaxLines
        {
            // Get-only collection object for the row; callers work through what it returns.
            get;
        }

        /// <returns>string</returns>
        string CFOPCode
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string CSTCode
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string Usage
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum TaxOnly
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double TaxBeforeDPM
        {
            // TaxBeforeDPM and its FC and SC variants are all read-only.
            get;
        }

        /// <returns>Double</returns>
        double TaxBeforeDPMFC
        {
            get;
        }

        /// <returns>Double</returns>
        double TaxBeforeDPMSC
        {
            get;
        }

        /// <returns>BoTransactionTypeEnum</returns>
        BoTransactionTypeEnum TransactionType
        {
            get;
            // TransactionType takes a BoTransactionTypeEnum value and can be assigned.
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum DistributeExpense
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string ShipToCode
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double RowTotalFC
        {
            // RowTotalFC can be set, but RowTotalSC below cannot.
            get;
            set;
        }

        /// <returns>Double</returns>
        double RowTotalSC
        {
            get;
        }

        /// <returns>Double</returns>
        double LastBuyInmPrice
        {
            // This block of eight amounts, from LastBuyInmPrice through StockInmPrice, declares
            // getters only, so all of them are output values on the row.
            get;
        }

        /// <returns>Double</returns>
        double LastBuyDistributeSumFc
        {
            get;
        }

        /// <returns>Double</returns>
        double LastBuyDistributeSumSc
        {
            get;
        }

        /// <returns>Double</returns>
        double LastBuyDistributeSum
        {
            get;
        }

        /// <returns>Double</returns>
        double StockDistributesumForeign
        {
            get;
        }

        /// <returns>Double</returns>
        double StockDistributesumSystem
        {
            get;
        }

        /// <returns>Double</returns>
        double StockDistributesum
        {
            get;
        }

        /// <returns>Double</returns>
        double StockInmPrice
        {
            get;
        }

        /// <returns>BoDocumentLinePickStatus</returns>
        BoDocumentLinePickStatus PickStatusEx
        {
            // The BoDocumentLinePickStatus counterpart of the BoYesNoEnum PickStatus above; also
            // read-only.
            get;
        }

        /// <returns>Integer</returns>
        int VisualOrder
        {
            // VisualOrder is a read-only int separate from LineNum, and nothing in these
            // declarations makes the two equal, so the display position should not be passed to
            // SetCurrentLine in place of a line number.
            get;
        }

        /// <returns>Double</returns>
        double BaseOpenQuantity
        {
            // Read-only; BaseOpenQuantity cannot be supplied, only BaseType, BaseEntry and
            // BaseLine can.
            get;
        }

        /// <returns>Double</returns>
        double UnitPrice
        {
            get;
            set;
        }

        /// <returns>BoStatus</returns>
        BoStatus LineStatus
        {
            // A row's BoStatus can be set here, whereas DocumentStatus on Documents, also a
            // BoStatus, is read-only, so the header status cannot be assigned the same way.
            get;
            set;
        }

        /// <returns>Double</returns>
        double PackageQuantity
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string Text
        {
            // Text can only be read, while FreeText and ItemDetails on this row have setters;
            // callers that need to write row text use those.
            get;
        }

        /// <returns>BoDocLineType</returns>
        BoDocLineType LineType
        {
            // This LineType is a BoDocLineType; Document_SpecialLines has a property with the same
            // name but of type BoDocSpecialLineType, so values are not interchangeable between
            // them.
            get;
            set;
        }

        /// <returns>string</returns>
        string COGSCostingCode
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string COGSAccountCode
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string ChangeAssemlyBoMWarehouse
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string ItemDetails
        {
            get;
            set;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime ActualDeliveryDate
        {
            // Another non-nullable DateTime, like ShipDate and RequiredDate, so an absent date has
            // no null form here.
            get;
            set;
        }

        /// <returns>Integer</returns>
        int LocationCode
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string CostingCode2
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string CostingCode3
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string CostingCode4
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string CostingCode5
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double RemainingOpenQuantity
        {
            // RemainingOpenQuantity, OpenAmount and its FC and SC variants are all read-only.
            get;
        }

        /// <returns>Double</returns>
        double OpenAmount
        {
            get;
        }

        /// <returns>Double</returns>
        double OpenAmountFC
        {
            get;
        }

        /// <returns>Double</returns>
        double OpenAmountSC
        {
            get;
        }

        /// <returns>Double</returns>
        double GrossBuyPrice
        {
            // GrossBuyPrice, GrossBase and GrossProfitTotalBasePrice can be set, while the
            // GrossProfit trio near the end of this interface is read-only.
            get;
            set;
        }

        /// <returns>Integer</returns>
        int GrossBase
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double GrossProfitTotalBasePrice
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string ExLineNo
        {
            get;
            set;
        }

        /// <returns>TaxJurisdictions</returns>
        TaxJurisdictions TaxJurisdictions
        {
            // Get-only; Document_LinesAdditionalExpenses exposes its own TaxJurisdictions property
            // of the same type.
            get;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime RequiredDate
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double RequiredQuantity
        {
            // RequiredQuantity is a settable double next to RequiredDate, with no declared link to
            // Quantity.
            get;
            set;
        }

        /// <returns>string</returns>
        string COGSCostingCode2
        {
            // Second of the five COGS costing strings; like the CostingCode set, each is its own
            // property.
            get;
            set;
        }

        /// <returns>string</returns>
        string COGSCostingCode3
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string COGSCostingCode4
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string COGSCostingCode5
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string CSTforIPI
        {
            // CSTforIPI, CSTforPIS and CSTforCOFINS are three settable strings alongside CSTCode,
            // each assigned on its own.
            get;
            set;
        }

        /// <returns>string</returns>
        string CSTforPIS
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string CSTforCOFINS
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string CreditOriginCode
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum WithoutInventoryMovement
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int AgreementNo
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int AgreementRowNumber
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string ShipToDescription
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int ActualBaseEntry
        {
            // ActualBaseEntry and ActualBaseLine are settable in addition to BaseEntry and
            // BaseLine, so a row carries two independent pairs of these values.
            get;
            set;
        }

        /// <returns>Integer</returns>
        int ActualBaseLine
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int DocEntry
        {
            // The row exposes DocEntry read-only; Documents also has a read-only DocEntry.
            get;
        }

        /// <returns>ImportProcesses</returns>
        ImportProcesses ImportProcesses
        {
            // ImportProcesses and ExportProcesses below are both get-only child objects of the
            // row.
            get;
        }

        /// <returns>ExportProcesses</returns>
        ExportProcesses ExportProcesses
        {
            get;
        }

        /// <returns>Double</returns>
        double Surpluses
        {
            // Surpluses, DefectAndBreakup and Shortages are three independent settable doubles.
            get;
            set;
        }

        /// <returns>Double</returns>
        double DefectAndBreakup
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double Shortages
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum ConsiderQuantity
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum PartialRetirement
        {
            // PartialRetirement, RetirementQuantity and RetirementAPC are all settable and
            // declared without any dependency on one another.
            get;
            set;
        }

        /// <returns>Double</returns>
        double RetirementQuantity
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double RetirementAPC
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum EnableReturnCost
        {
            // EnableReturnCost and ReturnCost below are separate setters; assigning one does not
            // set the other in these declarations.
            get;
            set;
        }

        /// <returns>Double</returns>
        double ReturnCost
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int UoMEntry
        {
            // UoMEntry can be set while UoMCode below is read-only, so the unit is chosen through
            // this int and the code is only read back.
            get;
            set;
        }

        /// <returns>string</returns>
        string UoMCode
        {
            get;
        }

        /// <returns>Double</returns>
        double InventoryQuantity
        {
            // InventoryQuantity can be set alongside Quantity, and
            // ChangeInventoryQuantityIndependently further down is a separate settable flag;
            // RemainingOpenInventoryQuantity below is read-only.
            get;
            set;
        }

        /// <returns>Double</returns>
        double RemainingOpenInventoryQuantity
        {
            get;
        }

        /// <returns>DocumentLinesBinAllocations</returns>
        DocumentLinesBinAllocations BinAllocations
        {
            // Returns a DocumentLinesBinAllocations object that cannot be replaced, only worked
            // on.
            get;
        }

        /// <returns>string</returns>
        string LineVendor
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int Incoterms
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int TransportMode
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int ParentLineNum
        {
            // ParentLineNum has a setter even though this row's own LineNum does not; it is a
            // plain int with no declared tie to SetCurrentLine.
            get;
            set;
        }

        /// <returns>BoDocItemType</returns>
        BoDocItemType ItemType
        {
            // ItemType, a BoDocItemType, is read-only and separate from the settable LineType
            // above.
            get;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum ThirdParty
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum ChangeInventoryQuantityIndependently
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum FreeOfChargeBP
        {
            get;
            set;
        }

        /// <returns>GeneratedAssets</returns>
        GeneratedAssets GeneratedAssets
        {
            // Get-only child object, like the other collections on the row.
            get;
        }

        /// <returns>string</returns>
        string ExpenseType
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string ReceiptNumber
        {
            get;
            set;
        }

        /// <returns>BoExpenseOperationTypeEnum</returns>
        BoExpenseOperationTypeEnum ExpenseOperationType
        {
            // ExpenseOperationType is a settable enum next to the string ExpenseType and
            // ReceiptNumber.
            get;
            set;
        }

        /// <returns>string</returns>
        string FederalTaxID
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int SACEntry
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int HSNEntry
        {
            // SACEntry and HSNEntry are two settable ints, assigned independently.
            get;
            set;
        }

        /// <returns>Double</returns>
        double GrossPrice
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double GrossTotal
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double GrossTotalFC
        {
            // GrossTotalFC is settable, but GrossTotalSC below is read-only.
            get;
            set;
        }

        /// <returns>Double</returns>
        double GrossTotalSC
        {
            get;
        }

        /// <returns>Integer</returns>
        int ReturnAction
        {
            // ReturnAction and ReturnReason are settable ints; their allowed values are not fixed
            // by these declarations.
            get;
            set;
        }

        /// <returns>Integer</returns>
        int ReturnReason
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int StgSeqNum
        {
            // StgSeqNum, StgEntry and StgDesc are all read-only.
            get;
        }

        /// <returns>Integer</returns>
        int StgEntry
        {
            get;
        }

        /// <returns>string</returns>
        string StgDesc
        {
            get;
        }

        /// <returns>Integer</returns>
        int NCMCode
        {
            get;
            set;
        }

        /// <returns>CCDNumbers</returns>
        CCDNumbers CCDNumbers
        {
            // Get-only child object for the row.
            get;
        }

        /// <returns>string</returns>
        string ShipFromCode
        {
            // ShipFromCode and ShipFromDescription are both settable, like ShipToCode and
            // ShipToDescription above.
            get;
            set;
        }

        /// <returns>string</returns>
        string ShipFromDescription
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double GrossProfit
        {
            // GrossProfit and its FC and SC variants can only be read.
            get;
        }

        /// <returns>Double</returns>
        double GrossProfitFC
        {
            get;
        }

        /// <returns>Double</returns>
        double GrossProfitSC
        {
            get;
        }

        /// <returns>Integer</returns>
        int OwnerCode
        {
            // OwnerCode is a settable int on each row.
            get;
            set;
        }

        /// <summary>
        /// Returns nothing, so a failure can only surface as an exception or in later state; this
        /// contract does not say which row becomes current after the delete, so re-select with
        /// SetCurrentLine before reading row fields again.
        /// </summary>
        void Delete();

        /// <summary>
        /// Adds the row to document
        /// </summary>
        void Add();

        /// <summary>
        /// Sets the current row to the specified row in the document.
        /// </summary>
        /// <param name="LineNum"></param>
        void SetCurrentLine(int LineNum);
    }

    /// <summary>
    /// Additional expenses of the document line.
    /// </summary>
    [SAP]
    public interface Document_LinesAdditionalExpenses : System.IDisposable, IBaseSap
    {
        /// <returns>Integer</returns>
        int LineNumber
        {
            // Unlike LineNum on Document_Lines, LineNumber on an expense row has a setter;
            // SetCurrentLine below still selects rows by its own int argument.
            get;
            set;
        }

        /// <returns>Integer</returns>
        int GroupCode
        {
            // GroupCode and ExpenseCode below are settable ints, assigned separately.
            get;
            set;
        }

        /// <returns>Integer</returns>
        int ExpenseCode
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double LineTotal
        {
            // LineTotal can be set, while LineTotalFC and LineTotalSys below are read-only; the
            // variants here are suffixed FC and Sys rather than FC and SC as on Document_Lines.
            get;
            set;
        }

        /// <returns>Double</returns>
        double LineTotalFC
        {
            get;
        }

        /// <returns>Double</returns>
        double LineTotalSys
        {
            get;
        }

        /// <returns>Double</returns>
        double PaidToDate
        {
            // PaidToDate and its FC and Sys variants are all read-only.
            get;
        }

        /// <returns>Double</returns>
        double PaidToDateFC
        {
            get;
        }

        /// <returns>Double</returns>
        double PaidToDateSys
        {
            get;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum TaxLiable
        {
            // Read-only here, whereas TaxLiable on Document_Lines has a setter.
            get;
        }

        /// <returns>string</returns>
        string VatGroup
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double TaxPercent
        {
            // TaxPercent can only be read, even though TaxSum below can be set.
            get;
        }

        /// <returns>Double</returns>
        double TaxSum
        {
            // TaxSum is writable; TaxSumFC and TaxSumSys below are not.
            get;
            set;
        }

        /// <returns>Double</returns>
        double TaxSumFC
        {
            get;
        }

        /// <returns>Double</returns>
        double TaxSumSys
        {
            get;
        }

        /// <returns>Double</returns>
        double DeductibleTaxSum
        {
            // DeductibleTaxSum and its FC and Sys variants are read-only.
            get;
        }

        /// <returns>Double</returns>
        double DeductibleTaxSumFC
        {
            get;
        }

        /// <returns>Double</returns>
        double DeductibleTaxSumSys
        {
            get;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum AquisitionTax
        {
            // AquisitionTax is read-only.
            get;
        }

        /// <returns>BoAdEpnsTaxTypes</returns>
        BoAdEpnsTaxTypes TaxType
        {
            // This TaxType is a BoAdEpnsTaxTypes, not the BoTaxTypes used by
            // Document_Lines.TaxType, so values cannot be copied between the two without
            // conversion.
            get;
            set;
        }

        /// <returns>Double</returns>
        double TaxPaid
        {
            // TaxPaid and its FC and Sys variants are read-only.
            get;
        }

        /// <returns>Double</returns>
        double TaxPaidFC
        {
            get;
        }

        /// <returns>Double</returns>
        double TaxPaidSys
        {
            get;
        }

        /// <returns>Double</returns>
        double EqualizationTaxPercent
        {
            // All four equalization-tax members here are read-only.
            get;
        }

        /// <returns>Double</returns>
        double EqualizationTaxSum
        {
            get;
        }

        /// <returns>Double</returns>
        double EqualizationTaxFC
        {
            get;
        }

        /// <returns>Double</returns>
        double EqualizationTaxSys
        {
            get;
        }

        /// <returns>Double</returns>
        double TaxTotalSum
        {
            // TaxTotalSum and its FC and Sys variants are read-only.
            get;
        }

        /// <returns>Double</returns>
        double TaxTotalSumFC
        {
            get;
        }

        /// <returns>Double</returns>
        double TaxTotalSumSys
        {
            get;
        }

        /// <returns>Integer</returns>
        int Count
        {
            // Count sits on the same object as the expense fields, so it covers the whole expense
            // collection of the row.
            get;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum WTLiable
        {
            get;
            set;
        }

        /// <returns>UserFields</returns>
        UserFields UserFields
        {
            get;
        }

        /// <returns>Integer</returns>
        int BaseGroup
        {
            // BaseGroup is a settable int next to GroupCode.
            get;
            set;
        }

        /// <returns>string</returns>
        string TaxCode
        {
            // TaxCode is a settable string alongside the settable VatGroup above.
            get;
            set;
        }

        /// <returns>string</returns>
        string DistributionRule
        {
            // DistributionRule through DistributionRule5 are five separate settable strings, not
            // an array, so each is assigned by name.
            get;
            set;
        }

        /// <returns>TaxJurisdictions</returns>
        TaxJurisdictions TaxJurisdictions
        {
            get;
        }

        /// <returns>string</returns>
        string Project
        {
            // Project is a settable string on each expense row.
            get;
            set;
        }

        /// <returns>string</returns>
        string DistributionRule2
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string DistributionRule3
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string DistributionRule4
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string DistributionRule5
        {
            get;
            set;
        }

        /// <summary>
        /// Sets the current row to the specified one.
        /// </summary>
        /// <param name="LineNum"></param>
        void SetCurrentLine(int LineNum);

        /// <summary>
        /// This interface has Add but no Delete, so expense rows can be appended through it but not
        /// removed; like Document_Lines.Add it returns nothing.
        /// </summary>
        void Add();
    }

    /// <summary>
    /// Document special lines.
    /// </summary>
    [SAP]
    public interface Document_SpecialLines : System.IDisposable, IBaseSap
    {
        /// <returns>Integer</returns>
        int Count
        {
            // Count covers the whole set of special lines on the document.
            get;
        }

        /// <returns>Integer</returns>
        int LineNum
        {
            // LineNum is read-only here, as on Document_Lines.
            get;
        }

        /// <returns>Integer</returns>
        int AfterLineNumber
        {
            // AfterLineNumber is the only one of the three line-number members of this interface
            // with a setter; LineNum and OrderNumber are read-only.
            get;
            set;
        }

        /// <returns>Integer</returns>
        int OrderNumber
        {
            // Read-only.
            get;
        }

        /// <returns>BoDocSpecialLineType</returns>
        BoDocSpecialLineType LineType
        {
            // Takes a BoDocSpecialLineType, not the BoDocLineType used by Document_Lines.LineType.
            get;
            set;
        }

        /// <returns>Double</returns>
        double Subtotal
        {
            // Subtotal and its FC and SC variants are read-only; of this interface's properties
            // only AfterLineNumber, LineType and LineText have setters.
            get;
        }

        /// <returns>string</returns>
        string LineText
        {
            get;
            // LineText is the only string here that callers can assign.
            set;
        }

        /// <returns>Double</returns>
        double SubtotalFC
        {
            get;
        }

        /// <returns>Double</returns>
        double SubtotalSC
        {
            get;
        }

        /// <returns>Double</returns>
        double TaxAmount
        {
            // TaxAmount and its FC and SC variants are read-only.
            get;
        }

        /// <returns>Double</returns>
        double TaxAmountFC
        {
            get;
        }

        /// <returns>Double</returns>
        double TaxAmountSC
        {
            get;
        }

        /// <returns>Double</returns>
        double Freight1
        {
            // Freight1 to Freight3, each with FC and SC variants, are nine separate read-only
            // doubles rather than an indexed collection.
            get;
        }

        /// <returns>Double</returns>
        double Freight1FC
        {
            get;
        }

        /// <returns>Double</returns>
        double Freight1SC
        {
            get;
        }

        /// <returns>Double</returns>
        double Freight2
        {
            get;
        }

        /// <returns>Double</returns>
        double Freight2FC
        {
            get;
        }

        /// <returns>Double</returns>
        double Freight2SC
        {
            get;
        }

        /// <returns>Double</returns>
        double Freight3
        {
            get;
        }

        /// <returns>Double</returns>
        double Freight3FC
        {
            get;
        }

        /// <returns>Double</returns>
        double Freight3SC
        {
            get;
        }

        /// <returns>Double</returns>
        double GrossTotal
        {
            // GrossTotal and its FC and SC variants are read-only.
            get;
        }

        /// <returns>Double</returns>
        double GrossTotalFC
        {
            get;
        }

        /// <returns>Double</returns>
        double GrossTotalSC
        {
            get;
        }

        /// <summary>
        /// Returns nothing, like Add on the other row interfaces.
        /// </summary>
        void Add();

        /// <summary>
        /// Returns nothing; which special line is current afterwards is not stated here.
        /// </summary>
        void Delete();

        /// <summary>
        /// Same shape as SetCurrentLine on Document_Lines: takes an int and returns nothing.
        /// </summary>
        void SetCurrentLine(int LineNum);
    }
    
    /// <summary>
    /// Documents represents an object of documents. It is used when inserting or editing a document.
    /// </summary>
    [SAP]
    public interface Documents : System.IDisposable, IBaseSap
    {
        /// <returns>Document_Lines</returns>
        Document_Lines Lines
        {
            // The header owns one Document_Lines object reached through this getter; with no
            // setter, rows are added and edited through that object's Add, SetCurrentLine and
            // properties, never by assigning a new collection.
            get;
        }

        /// <returns>Integer</returns>
        int DocNum
        {
            // DocNum has a setter, but DocEntry further down does not, so only the former can be
            // supplied by callers.
            get;
            set;
        }

        /// <returns>BoDocumentTypes</returns>
        BoDocumentTypes DocType
        {
            // DocType takes a BoDocumentTypes value and can be assigned.
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum HandWritten
        {
            get;
            set;
        }

        /// <returns>PrintStatusEnum</returns>
        PrintStatusEnum Printed
        {
            // Printed takes a PrintStatusEnum rather than a BoYesNoEnum.
            get;
            set;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime DocDate
        {
            // DocDate, DocDueDate, TaxDate and VatDate are all non-nullable DateTime values, so an
            // unset date cannot be null.
            get;
            set;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime DocDueDate
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string CardCode
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string CardName
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string Address
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string NumAtCard
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string DocCurrency
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double DocRate
        {
            // DocRate is a settable double, independent of the DocCurrency string above.
            get;
            set;
        }

        /// <returns>Double</returns>
        double DocTotal
        {
            // DocTotal and DocTotalFc further down are settable, while DocTotalSys is read-only.
            get;
            set;
        }

        /// <returns>string</returns>
        string Reference1
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string Reference2
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string Comments
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string JournalMemo
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int PaymentGroupCode
        {
            get;
            set;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime DocTime
        {
            // DocTime is typed as a full DateTime, so a caller setting a time of day must still
            // supply some date part.
            get;
            set;
        }

        /// <returns>Integer</returns>
        int SalesPersonCode
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int TransportationCode
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum Confirmed
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int ImportFileNum
        {
            // ImportFileNum is a settable int.
            get;
            set;
        }

        /// <returns>BoDocSummaryTypes</returns>
        BoDocSummaryTypes SummeryType
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int ContactPersonCode
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum ShowSCN
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int Series
        {
            // Series is an int, while SeriesString and SubSeriesString further down are strings;
            // each is a separate setter.
            get;
            set;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime TaxDate
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum PartialSupply
        {
            get;
            set;
        }

        /// <returns>UserFields</returns>
        UserFields UserFields
        {
            // Get-only; header user fields are worked on through the returned object.
            get;
        }

        /// <returns>BoObjectTypes</returns>
        BoObjectTypes DocObjectCode
        {
            // DocObjectCode takes a BoObjectTypes value, and DocObjectCodeEx further down is a
            // separate settable string.
            get;
            set;
        }

        /// <returns>string</returns>
        string ShipToCode
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string Indicator
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string FederalTaxID
        {
            get;
            set;
        }

        /// <returns>DataBrowser</returns>
        DataBrowser Browser
        {
            // Browser returns a DataBrowser object and cannot be replaced.
            get;
        }

        /// <returns>Double</returns>
        double DiscountPercent
        {
            // DiscountPercent can be set, but TotalDiscount further down can only be read.
            get;
            set;
        }

        /// <returns>string</returns>
        string PaymentReference
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int DocEntry
        {
            // DocEntry cannot be assigned through this interface; it is read-only on the header,
            // as on each line.
            get;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime CreationDate
        {
            // CreationDate, UpdateDate and UpdateTime are all read-only.
            get;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime UpdateDate
        {
            get;
        }

        /// <returns>Integer</returns>
        int FinancialPeriod
        {
            get;
        }

        /// <returns>Integer</returns>
        int TransNum
        {
            get;
        }

        /// <returns>Double</returns>
        double VatSum
        {
            // VatSum, VatSumSys and VatSumFc are read-only; note the lowercase c in VatSumFc,
            // which differs from the FC spelling used elsewhere.
            get;
        }

        /// <returns>Double</returns>
        double VatSumSys
        {
            get;
        }

        /// <returns>Double</returns>
        double VatSumFc
        {
            get;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum NetProcedure
        {
            // NetProcedure is read-only.
            get;
        }

        /// <returns>Double</returns>
        double DocTotalFc
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double DocTotalSys
        {
            // Read-only, unlike DocTotal and DocTotalFc.
            get;
        }

        /// <returns>Integer</returns>
        int Form1099
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string Box1099
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum RevisionPo
        {
            get;
            set;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime RequriedDate
        {
            // RequriedDate and CancelDate are non-nullable DateTime setters.
            get;
            set;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime CancelDate
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum BlockDunning
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum Submitted
        {
            // Submitted, Segment and PickStatus are read-only, while Pick below has a setter.
            get;
        }

        /// <returns>Integer</returns>
        int Segment
        {
            get;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum PickStatus
        {
            get;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum Pick
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string PaymentMethod
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum PaymentBlock
        {
            // PaymentBlock and PaymentBlockEntry below are separate setters, one a BoYesNoEnum and
            // one an int.
            get;
            set;
        }

        /// <returns>Integer</returns>
        int PaymentBlockEntry
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string CentralBankIndicator
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum MaximumCashDiscount
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum Reserve
        {
            // Reserve is read-only, while ReserveInvoice further down can be set.
            get;
        }

        /// <returns>string</returns>
        string Project
        {
            get;
            set;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime ExemptionValidityDateFrom
        {
            // ExemptionValidityDateFrom and ExemptionValidityDateTo are independent setters, and
            // nothing in these declarations keeps From before To.
            get;
            set;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime ExemptionValidityDateTo
        {
            get;
            set;
        }

        /// <returns>BoDocWhsUpdateTypes</returns>
        BoDocWhsUpdateTypes WareHouseUpdateType
        {
            // WareHouseUpdateType takes a BoDocWhsUpdateTypes value.
            get;
            set;
        }

        /// <returns>DocumentsAdditionalExpenses</returns>
        DocumentsAdditionalExpenses Expenses
        {
            // The header returns a DocumentsAdditionalExpenses object, a different type from the
            // Document_LinesAdditionalExpenses that each line returns.
            get;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum Rounding
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string ExternalCorrectedDocNum
        {
            // ExternalCorrectedDocNum is a string, while InternalCorrectedDocNum below is an int,
            // and NextCorrectingDocument is read-only.
            get;
            set;
        }

        /// <returns>Integer</returns>
        int InternalCorrectedDocNum
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int NextCorrectingDocument
        {
            get;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum DeferredTax
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string TaxExemptionLetterNum
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double WTApplied
        {
            // WTApplied, WTAppliedFC and WTAppliedSC are read-only, although WTAppliedSC is
            // declared further down after AgentCode.
            get;
        }

        /// <returns>Double</returns>
        double WTAppliedFC
        {
            get;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum BillOfExchangeReserved
        {
            get;
        }

        /// <returns>string</returns>
        string AgentCode
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double WTAppliedSC
        {
            get;
        }

        /// <returns>Double</returns>
        double TotalEqualizationTax
        {
            // TotalEqualizationTax and its FC and SC variants are read-only.
            get;
        }

        /// <returns>Double</returns>
        double TotalEqualizationTaxFC
        {
            get;
        }

        /// <returns>Double</returns>
        double TotalEqualizationTaxSC
        {
            get;
        }

        /// <returns>Integer</returns>
        int NumberOfInstallments
        {
            // NumberOfInstallments is a settable int, separate from the read-only Installments
            // collection further down; nothing here ties the count to that collection.
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum ApplyTaxOnFirstInstallment
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double WTNonSubjectAmount
        {
            // Twelve withholding-tax amounts from WTNonSubjectAmount through WTAmount are declared
            // with getters only.
            get;
        }

        /// <returns>Double</returns>
        double WTNonSubjectAmountSC
        {
            get;
        }

        /// <returns>Double</returns>
        double WTNonSubjectAmountFC
        {
            get;
        }

        /// <returns>Double</returns>
        double WTExemptedAmount
        {
            get;
        }

        /// <returns>Double</returns>
        double WTExemptedAmountSC
        {
            get;
        }

        /// <returns>Double</returns>
        double WTExemptedAmountFC
        {
            get;
        }

        /// <returns>Double</returns>
        double BaseAmountSC
        {
            get;
        }

        /// <returns>Double</returns>
        double BaseAmountFC
        {
            get;
        }

        /// <returns>Double</returns>
        double WTAmountFC
        {
            get;
        }

        /// <returns>Double</returns>
        double WTAmountSC
        {
            get;
        }

        /// <returns>Double</returns>
        double BaseAmount
        {
            get;
        }

        /// <returns>Double</returns>
        double WTAmount
        {
            get;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime VatDate
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string ManualNumber
        {
            // ManualNumber is a settable string, separate from the int DocNum.
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum UseShpdGoodsAct
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int FolioNumber
        {
            // FolioNumber is a settable int; FolioNumberFrom and FolioNumberTo further down are
            // further independent ints.
            get;
            set;
        }

        /// <returns>BoDocumentSubType</returns>
        BoDocumentSubType DocumentSubType
        {
            // DocumentSubType takes a BoDocumentSubType value.
            get;
            set;
        }

        /// <returns>string</returns>
        string BPChannelCode
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int BPChannelContact
        {
            get;
            set;
        }

        /// <returns>WithholdingTaxData</returns>
        WithholdingTaxData WithholdingTaxData
        {
            // Get-only; WithholdingTaxDataWTX further down is a second, separate get-only object.
            get;
        }

        /// <returns>string</returns>
        string DocObjectCodeEx
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string Address2
        {
            get;
            set;
        }

        /// <returns>BoStatus</returns>
        BoStatus DocumentStatus
        {
            // DocumentStatus is read-only, like Cancelled and CancelStatus further down.
            get;
        }

        /// <returns>string</returns>
        string PeriodIndicator
        {
            get;
        }

        /// <returns>string</returns>
        string PayToCode
        {
            // PayToCode and the PayToBank strings below are settable, next to the IsPayToBank
            // flag.
            get;
            set;
        }

        /// <returns>Integer</returns>
        int DocumentsOwner
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string FolioPrefixString
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum IsPayToBank
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string PayToBankCountry
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string PayToBankCode
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string PayToBankAccountNo
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string PayToBankBranch
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int BPL_IDAssignedToInvoice
        {
            // BPL_IDAssignedToInvoice is a settable int, while BPLName further down is a read-only
            // string.
            get;
            set;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime ClosingDate
        {
            // ClosingDate is a non-nullable DateTime setter.
            get;
            set;
        }

        /// <returns>Integer</returns>
        int SequenceSerial
        {
            // SequenceSerial and SequenceCode are ints, while SequenceModel further down is a
            // string; all three are settable.
            get;
            set;
        }

        /// <returns>Integer</returns>
        int SequenceCode
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string SeriesString
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string SubSeriesString
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string SequenceModel
        {
            get;
            set;
        }

        /// <returns>TaxExtension</returns>
        TaxExtension TaxExtension
        {
            // Get-only child object of the header.
            get;
        }

        /// <returns>Double</returns>
        double DownPayment
        {
            // DownPayment is a settable double, separate from DownPaymentAmount and
            // DownPaymentPercentage further down.
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum ReserveInvoice
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int LanguageCode
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string TrackingNumber
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string PickRemark
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum UseCorrectionVATGroup
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double TotalDiscount
        {
            // Read-only, unlike DiscountPercent.
            get;
        }

        /// <returns>Double</returns>
        double VatPercent
        {
            // VatPercent has a setter even though VatSum and its variants do not.
            get;
            set;
        }

        /// <returns>DocumentPackages</returns>
        DocumentPackages Packages
        {
            // Packages, Installments and SpecialLines below are get-only child objects of the
            // header.
            get;
        }

        /// <returns>Document_Installments</returns>
        Document_Installments Installments
        {
            get;
        }

        /// <returns>Document_SpecialLines</returns>
        Document_SpecialLines SpecialLines
        {
            // Returns the Document_SpecialLines interface declared above, a row-cursor object
            // worked through its own Add, Delete and SetCurrentLine.
            get;
        }

        /// <returns>Double</returns>
        double DownPaymentAmount
        {
            // DownPaymentAmount, DownPaymentPercentage and DownPaymentType are independent
            // setters, and nothing here keeps the amount and percentage consistent.
            get;
            set;
        }

        /// <returns>Double</returns>
        double DownPaymentPercentage
        {
            get;
            set;
        }

        /// <returns>DownPaymentTypeEnum</returns>
        DownPaymentTypeEnum DownPaymentType
        {
            get;
            set;
        }

        /// <returns>DownPaymentsToDraw</returns>
        DownPaymentsToDraw DownPaymentsToDraw
        {
            // Get-only DownPaymentsToDraw child object.
            get;
        }

        /// <returns>Double</returns>
        double DownPaymentAmountFC
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double DownPaymentAmountSC
        {
            // DownPaymentAmountSC has a setter, unlike most SC-suffixed amounts in this file.
            get;
            set;
        }

        /// <returns>string</returns>
        string OpeningRemarks
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string ClosingRemarks
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double RoundingDiffAmount
        {
            // RoundingDiffAmount can be set, but its FC and SC variants below are read-only.
            get;
            set;
        }

        /// <returns>Double</returns>
        double RoundingDiffAmountFC
        {
            get;
        }

        /// <returns>Double</returns>
        double RoundingDiffAmountSC
        {
            get;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum Cancelled
        {
            // Cancelled is a read-only BoYesNoEnum.
            get;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum InsuranceOperation347
        {
            get;
            set;
        }

        /// <returns>Double</returns>
        double ServiceGrossProfitPercent
        {
            get;
            set;
        }

        /// <returns>AddressExtension</returns>
        AddressExtension AddressExtension
        {
            // Get-only AddressExtension child object.
            get;
        }

        /// <returns>string</returns>
        string ControlAccount
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum ArchiveNonremovableSalesQuotation
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int GTSChecker
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int GTSPayee
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int ExtraMonth
        {
            // ExtraMonth, ExtraDays and CashDiscountDateOffset are settable ints, and StartFrom
            // below takes a BoPayTermDueTypes value.
            get;
            set;
        }

        /// <returns>Integer</returns>
        int ExtraDays
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int CashDiscountDateOffset
        {
            get;
            set;
        }

        /// <returns>BoPayTermDueTypes</returns>
        BoPayTermDueTypes StartFrom
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum NTSApproved
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int ETaxWebSite
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string ETaxNumber
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string NTSApprovedNumber
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string SignatureInputMessage
        {
            // SignatureInputMessage, SignatureDigest, CertificationNumber and PrivateKeyVersion
            // are all read-only.
            get;
        }

        /// <returns>string</returns>
        string SignatureDigest
        {
            get;
        }

        /// <returns>string</returns>
        string CertificationNumber
        {
            get;
        }

        /// <returns>Integer</returns>
        int PrivateKeyVersion
        {
            get;
        }

        /// <returns>Integer</returns>
        int GroupSeries
        {
            // GroupSeries, GroupNumber and GroupHandWritten are settable and mirror the Series,
            // DocNum and HandWritten trio by type.
            get;
            set;
        }

        /// <returns>Integer</returns>
        int GroupNumber
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum GroupHandWritten
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum ReopenOriginalDocument
        {
            // ReopenOriginalDocument and ReopenManuallyClosedOrCanceledDocument are settable
            // flags, separate from the Reopen method at the end.
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum ReopenManuallyClosedOrCanceledDocument
        {
            get;
            set;
        }

        /// <returns>EDocGenerationTypeEnum</returns>
        EDocGenerationTypeEnum EDocGenerationType
        {
            // EDocGenerationType, EDocSeries, EDocNum and EDocExportFormat are separate setters.
            get;
            set;
        }

        /// <returns>Integer</returns>
        int EDocSeries
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string EDocNum
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int EDocExportFormat
        {
            get;
            set;
        }

        /// <returns>BoSoStatus</returns>
        BoSoStatus DownPaymentStatus
        {
            // DownPaymentStatus takes a BoSoStatus and can be assigned.
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum CreateOnlineQuotation
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string POSEquipmentNumber
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string POSManufacturerSerialNumber
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int POSCashierNumber
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum ApplyCurrentVATRatesForDownPaymentsToDraw
        {
            get;
            set;
        }

        /// <returns>ClosingOptionEnum</returns>
        ClosingOptionEnum ClosingOption
        {
            // ClosingOption and SpecifiedClosingDate below are independent setters.
            get;
            set;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime SpecifiedClosingDate
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum OpenForLandedCosts
        {
            get;
            set;
        }

        /// <returns>Document_ApprovalRequests</returns>
        Document_ApprovalRequests Document_ApprovalRequests
        {
            // Document_ApprovalRequests and AuthorizationStatus below are read-only.
            get;
        }

        /// <returns>DocumentAuthorizationStatusEnum</returns>
        DocumentAuthorizationStatusEnum AuthorizationStatus
        {
            get;
        }

        /// <returns>Double</returns>
        double TotalDiscountFC
        {
            // TotalDiscountFC and TotalDiscountSC are read-only.
            get;
        }

        /// <returns>Double</returns>
        double TotalDiscountSC
        {
            get;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum RelevantToGTS
        {
            get;
            set;
        }

        /// <returns>EDocStatusEnum</returns>
        EDocStatusEnum EDocStatus
        {
            // EDocStatus, EDocErrorCode and EDocErrorMessage are all settable.
            get;
            set;
        }

        /// <returns>string</returns>
        string EDocErrorCode
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string EDocErrorMessage
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string BPLName
        {
            // BPLName and VATRegNum are read-only strings.
            get;
        }

        /// <returns>string</returns>
        string VATRegNum
        {
            get;
        }

        /// <returns>Integer</returns>
        int AnnualInvoiceDeclarationReference
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string Supplier
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int Releaser
        {
            // Releaser and Receiver are settable ints.
            get;
            set;
        }

        /// <returns>Integer</returns>
        int Receiver
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int BlanketAgreementNumber
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum IsAlteration
        {
            get;
            set;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime AssetValueDate
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string Requester
        {
            // Requester, RequesterName and RequesterEmail are strings, while RequesterBranch and
            // RequesterDepartment are ints; all are settable.
            get;
            set;
        }

        /// <returns>string</returns>
        string RequesterName
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int RequesterBranch
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int RequesterDepartment
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string RequesterEmail
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum SendNotification
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int AttachmentEntry
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int ReqType
        {
            get;
            set;
        }

        /// <returns>CancelStatusEnum</returns>
        CancelStatusEnum CancelStatus
        {
            // CancelStatus is read-only, like Cancelled.
            get;
        }

        /// <returns>DocumentDeliveryTypeEnum</returns>
        DocumentDeliveryTypeEnum DocumentDelivery
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum ReuseDocumentNum
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum ReuseNotaFiscalNum
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string AuthorizationCode
        {
            get;
            set;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime StartDeliveryDate
        {
            // StartDeliveryDate, StartDeliveryTime, EndDeliveryDate and EndDeliveryTime are four
            // separate DateTime setters, so a time-named member still carries a full date as well.
            get;
            set;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime StartDeliveryTime
        {
            get;
            set;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime EndDeliveryDate
        {
            get;
            set;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime EndDeliveryTime
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string VehiclePlate
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string ATDocumentType
        {
            get;
            set;
        }

        /// <returns>ElecCommStatusEnum</returns>
        ElecCommStatusEnum ElecCommStatus
        {
            // ElecCommStatus can be set, while ElecCommMessage below is read-only.
            get;
            set;
        }

        /// <returns>string</returns>
        string ElecCommMessage
        {
            get;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum PrintSEPADirect
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string FiscalDocNum
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int POSDailySummaryNo
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int POSReceiptNo
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string PointOfIssueCode
        {
            get;
            set;
        }

        /// <returns>FolioLetterEnum</returns>
        FolioLetterEnum Letter
        {
            // Letter takes a FolioLetterEnum value.
            get;
            set;
        }

        /// <returns>Integer</returns>
        int FolioNumberFrom
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int FolioNumberTo
        {
            get;
            set;
        }

        /// <returns>BoInterimDocTypes</returns>
        BoInterimDocTypes InterimType
        {
            // InterimType, RelatedType and RelatedEntry are independent setters.
            get;
            set;
        }

        /// <returns>Integer</returns>
        int RelatedType
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int RelatedEntry
        {
            get;
            set;
        }

        /// <returns>WithholdingTaxDataWTX</returns>
        WithholdingTaxDataWTX WithholdingTaxDataWTX
        {
            // Get-only, separate from WithholdingTaxData.
            get;
        }

        /// <returns>string</returns>
        string DocumentTaxID
        {
            get;
            set;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime DateOfReportingControlStatementVAT
        {
            // A non-nullable DateTime, like the other date setters.
            get;
            set;
        }

        /// <returns>string</returns>
        string ReportingSectionControlStatementVAT
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum ExcludeFromTaxReportControlStatementVAT
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int POS_CashRegister
        {
            get;
            set;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime UpdateTime
        {
            // Read-only, like UpdateDate.
            get;
        }

        /// <returns>string</returns>
        string DownPaymentTrasactionID
        {
            get;
            set;
        }

        /// <returns>GSTTransactionTypeEnum</returns>
        GSTTransactionTypeEnum GSTTransactionType
        {
            // GSTTransactionType takes a GSTTransactionTypeEnum value.
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum Revision
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string OriginalRefNo
        {
            get;
            set;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime OriginalRefDate
        {
            // OriginalRefDate and OriginalCreditOrDebitDate are non-nullable DateTime setters.
            get;
            set;
        }

        /// <returns>string</returns>
        string OriginalCreditOrDebitNo
        {
            get;
            set;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime OriginalCreditOrDebitDate
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string ECommerceOperator
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string ECommerceGSTIN
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string TaxInvoiceNo
        {
            get;
            set;
        }

        /// <returns>System.DateTime</returns>
        System.DateTime TaxInvoiceDate
        {
            get;
            set;
        }

        /// <returns>string</returns>
        string ShipFrom
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum UseBillToAddrToDetermineTax
        {
            get;
            set;
        }

        /// <returns>PriceModeDocumentEnum</returns>
        PriceModeDocumentEnum PriceMode
        {
            // PriceMode takes a PriceModeDocumentEnum value.
            get;
            set;
        }

        /// <returns>CommissionTradeTypeEnum</returns>
        CommissionTradeTypeEnum CommissionTrade
        {
            get;
            set;
        }

        /// <returns>BoYesNoEnum</returns>
        BoYesNoEnum CommissionTradeReturn
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int IssuingReason
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int SOIWizardId
        {
            // SOIWizardId is read-only.
            get;
        }

        /// <returns>ElectronicProtocols</returns>
        ElectronicProtocols ElectronicProtocols
        {
            // ElectronicProtocols and EWayBillDetails below are get-only child objects.
            get;
        }

        /// <returns>Document_EWayBillDetails</returns>
        Document_EWayBillDetails EWayBillDetails
        {
            get;
        }

        /// <returns>string</returns>
        string SAPPassport
        {
            // SAPPassport is a read-only string.
            get;
        }

        /// <returns>Integer</returns>
        int Cig
        {
            get;
            set;
        }

        /// <returns>Integer</returns>
        int Cup
        {
            get;
            set;
        }

        /// <returns>EDocTypeEnum</returns>
        EDocTypeEnum EDocType
        {
            // EDocType takes an EDocTypeEnum value.
            get;
            set;
        }

        /// <summary>
        /// Takes no arguments and reports back only through its int result, whose meaning this
        /// interface does not define.
        /// </summary>
        int HandleApprovalRequest();

        /// <summary>
        /// Returns an int and takes no arguments.
        /// </summary>
        int ExportEWayBill();

        /// <summary>
        /// Returns an int and takes no arguments.
        /// </summary>
        int RequestApproveCancellation();

        /// <summary>
        /// Returns an int and takes no arguments.
        /// </summary>
        int SaveDraftToDocument();

        /// <summary>
        /// Returns only an int, not a collection of templates.
        /// </summary>
        int GetApprovalTemplates();

        /// <summary>
        /// Takes a file name as a plain string and returns an int; unlike SaveXML, the name is
        /// passed by value.
        /// </summary>
        int UpdateFromXML(string FileName);

        /// <summary>
        /// Returns a new object of the same Documents interface; since it is IDisposable, the
        /// caller holds it separately and disposes it as well as this one.
        /// </summary>
        Documents CreateCancellationDocument();

        /// <summary>
        /// Returns the document as an XML string instead of writing a file.
        /// </summary>
        string GetAsXML();

        /// <summary>
        /// Returns nothing, so a failure can only surface as an exception.
        /// </summary>
        void SaveToFile(string FileName);

        /// <summary>
        /// Returns an int; the settable ReopenOriginalDocument and
        /// ReopenManuallyClosedOrCanceledDocument flags are separate header members.
        /// </summary>
        int Reopen();

        /// <summary>
        /// Returns an int; rows are prepared through Lines before the header is added.
        /// </summary>
        int Add();

        /// <summary>
        /// Returns a bool instead of the int that the other operations return; check it before
        /// reading header properties after the call.
        /// </summary>
        bool GetByKey(int AbsEntry);

        /// <summary>
        /// The file name is passed by ref, so the argument must be an assignable variable, not a
        /// literal, and the method may change it.
        /// </summary>
        void SaveXML(ref string FileName);

        /// <summary>
        /// Returns an int, like Add.
        /// </summary>
        int Update();

        /// <summary>
        /// Returns an int; CreateCancellationDocument above returns a Documents object instead.
        /// </summary>
        int Cancel();

        /// <summary>
        /// Returns an int, like Cancel and Reopen.
        /// </summary>
        int Close();

        /// <summary>
        /// Returns an int, like Add and Update.
        /// </summary>
        int Remove();
    }
}
