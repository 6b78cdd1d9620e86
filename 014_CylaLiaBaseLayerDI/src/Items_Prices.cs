/*
 * Declares a line cursor over an item's prices. PriceList and PriceListName are get-only, while
 * prices, currencies, base list and factor are settable. There is no Add or Delete, so
 * SetCurrentLine only moves through the lines that already exist.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;


    [SAP()]
	public interface Items_Prices: System.IDisposable, IBaseSap
	{
		int Count {get;}
		int PriceList {get;}
		string PriceListName {get;}
		double Price
		{
			get;
			set;
		}
		string Currency
		{
			get;
			set;
		}
		UserFields UserFields {get;}
		double AdditionalPrice1
		{
			get;
			set;
		}
		string AdditionalCurrency1
		{
			get;
			set;
		}
		double AdditionalPrice2
		{
			get;
			set;
		}
		string AdditionalCurrency2
		{
			get;
			set;
		}
		UoMPrices UoMPrices {get;}
		int BasePriceList
		{
			get;
			set;
		}
		double Factor
		{
			get;
			set;
		}
		void SetCurrentLine(int LineNum);
	}
}
