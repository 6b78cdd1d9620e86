using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// This is a row cursor over the date-ranged lines of a special price; SetCurrentLine chooses
    /// the row the other members act on. BPCode and ItemNo are read-only and come from the parent.
    /// SpecialPricesQuantityAreas hangs off the current row, so select the row before using it.
    /// </summary>
    [Log]
    [SAP]
    //An interface to the special price list data in SAP Business One.
    public interface SpecialPricesDataAreas : IDisposable, IBaseSap
    {
        //Returns or sets the special price currency.
        String PriceCurrency { get; set; }

        //Returns or sets whether the special price is automatically updated or not for each line.
        BoYesNoEnum AutoUpdate { get; set; }

        //Returns or sets the expiration date of the special price for the line.
        DateTime Dateto { get; set; }

        //Returns or sets the discount percent for the line.
        Double Discount { get; set; }

        //Returns or sets the special price for the line it.
        Double SpecialPrice { get; set; }

        //Returns or sets the effective date of the special price for the line.
        DateTime DateFrom { get; set; }

        //(Read-only) Retruns the business partners code.
        String BPCode { get; }

        //Returns or sets the price list number of the special price.
        Int32 PriceListNo { get; set; }

        //(Read-only) Returns the item's code.
        String ItemNo { get; }

        //Returns the row number for the special price.
        Int32 RowNumber { get; }

        //Returns the user fields of the special prices. All user fields are cleared after the Add, Update, Remove, and GetByKey command is issued.
        UserFields UserFields { get; }

        //Returns the total number of lines contained by the SpecialPricesDataAreas.
        Int32 Count { get; }

        //Returns a collection of quantities to be included inthe price of the item.
        SpecialPricesQuantityAreas SpecialPricesQuantityAreas { get; }

        //Sets the current line in the collection of the special price list data by line number.
        void SetCurrentLine(Int32 LineNum);

        //Adds a new line to the collection of special pirce list data in SAP Business One.
        void Add();

        //Deletes the current line in the collection of special price list data from SAP Business One.
        void Delete();
    }
}
