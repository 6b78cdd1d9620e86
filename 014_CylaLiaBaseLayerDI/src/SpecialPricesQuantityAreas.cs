using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// This is a row cursor over the quantity breaks of the current data-area row. SPDARowNumber
    /// links each break back to that row. Quantity is counted in the unit given by UoMEntry.
    /// UserFields are cleared after Add, Update, Remove and GetByKey.
    /// </summary>
    [Log]
    [SAP]
    //An interface to the special prices quantity properties for an item in SAP Business One. A quantitiy indicates the quantity of items()stock keeping  units)to be included in the price.
    public interface SpecialPricesQuantityAreas : IDisposable, IBaseSap
    {
        //Returns or sets the stock keeping units needed to qualify for this price.
        Double Quantity { get; set; }

        //(Read-only) Returns the line number for the quantitiy in the SpecialPricesDataArea.
        Int32 SPDARowNumber { get; }

        //Returns or sets the price for the number of SKUs specified in the Quantity property.
        Double SpecialPrice { get; set; }

        //(Read-only) Returns the code of the item that is on the price list.
        String ItemNo { get; }

        //(Read-only) Returns the code of the business partner for whom this special price is set.
        String BPCode { get; }

        //(Read-only) Returns the row number of the PriceListLines collection which the (CardCode, ItemCode) pair has referenced.
        Int32 RowNumber { get; }

        //Returns or sets the currency of the price in the Price property.
        String PriceCurrency { get; set; }

        //Returns or sets the discount percent for number of SKUs specified in the Quantity property.
        Double Discountin { get; set; }

        //Returns the user fields of the special price quantity areas. All user fields are cleared after the Add, Update, Remove, and GetByKey command is issued.
        UserFields UserFields { get; }

        //Returns the total number of rows contained by the SpecialPricesQuantityAreas
        Int32 Count { get; }

        //Returns or sets the UoM entry of the Quantity property.
        Int32 UoMEntry { get; set; }

        //Sets the current line in the collection of special-price quantity areas.
        void SetCurrentLine(Int32 LineNum);

        //Adds a new row to the collection of special-price quantity areas in SAP Business One.
        void Add();

        //Deletes the current row to the collection of special-price quanitty areas from SAP Business One.
        void Delete();
    }
}
