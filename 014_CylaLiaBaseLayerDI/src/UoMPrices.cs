/*
 * Line-based price set. Count and SetCurrentLine(int) are the only positional members, so
 * PriceList, UoMEntry and the price and currency values carry no index.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UoMPrices : IDisposable, IBaseSap
    {
        int Count { get; }
        int PriceList { get; set; }
        int UoMEntry { get; set; }
        double ReduceBy { get; set; }
        double Price { get; set; }
        string Currency { get; set; }
        /// <summary>
        /// Each of the two additional sets repeats the reduce-by, price and currency trio of the
        /// main set as separate properties.
        /// </summary>
        double AdditionalReduceBy1 { get; set; }
        double AdditionalPrice1 { get; set; }
        string AdditionalCurrency1 { get; set; }
        double AdditionalReduceBy2 { get; set; }
        double AdditionalPrice2 { get; set; }
        string AdditionalCurrency2 { get; set; }
        BoYesNoEnum Auto { get; set; }
        void Add();
        void Delete();
        void SetCurrentLine(int LineNum);
    }
}
