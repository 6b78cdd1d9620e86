using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Records are keyed by the ItemCode and CardCode pair through GetByKey, while
    /// GetByKeyDiscounts keys by item and price list instead. UserFields are cleared after Add,
    /// Update, Remove and GetByKey, so set them again before each write. The Int32 results of Add,
    /// Update and Remove must be checked.
    /// </summary>
    [Log]
    [SAP]
    //A collection of special prices for items, custmers, or customer item pairs.
    public interface SpecialPrices : IDisposable, IBaseSap
    {
        //Returns or sets the item code of the special price.
        String ItemCode { get; set; }

        //Returns or sets the business partner code of the special price.
        String CardCode { get; set; }

        //Returns or sets the special price.
        Double Price { get; set; }

        //Returns or sets the price currency of the special price.
        String Currency { get; set; }

        //Returns or sets the percent of discount for the price of the special item.
        Double DiscountPercent { get; set; }

        //Returns or sets the price list number of the special price.
        Int32 PriceListNum { get; set; }

        //Returns or sets whether the special price is automatically updated.
        BoYesNoEnum AutoUpdate { get; set; }

        //Returns the special price list datas of the special price.
        SpecialPricesDataAreas SpecialPricesDataAreas { get; }

        //Returns the data browser object of the special prices.
        DataBrowser Browser { get; }

        //Returns or sets the price source of the special price.
        SourceCurrencyEnum SourcePrice { get; set; }

        //Returns the user fields of the special prices. All user fields are cleared after the Add, Update, Remove, and GetByKey command is issued.
        UserFields UserFields { get; }

        //Returns or sets whether the special price in valid or not.
        BoYesNoEnum Valid { get; set; }

        //Returns or sets whether the special price is effective from a date.
        DateTime ValidFrom { get; set; }

        //Returns or sets the date when the spcial price efectiveness ends.
        DateTime ValidTo { get; set; }

        //Adds a new special price
        Int32 Add();

        //Updates the current special price in SAP Business One.
        Int32 Update();

        //Marks the current special price for deletion.
        Int32 Remove();

        //Sets the current SpecialPrices object using a business partner code and item code.
        Boolean GetByKey(String ItemCode, String CardCode);
        /// <summary>
        /// FileName is passed by ref and may be changed by the call.
        /// </summary>
        void SaveXML(ref String FileName);

        //Returns a string that represents the current special price paramters.
        String GetAsXML();

        //Writes the SpecialPrices object to an XML file.
        void SaveToFile(String FileName);
        /// <summary>
        /// This is an alternative lookup by item and PriceListNum rather than by business partner.
        /// It returns false when there is no match.
        /// </summary>
        Boolean GetByKeyDiscounts(String ItemCode, Int32 PriceListNum);
    }
}
