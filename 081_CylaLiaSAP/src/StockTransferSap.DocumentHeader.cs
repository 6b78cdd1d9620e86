/*
 * Exposes header fields of a stock transfer by forwarding each property to the underlying
 * stocktransfer object, so reads and writes pass straight through with no caching or checks.
 * Browser is the exception: it builds a wrapper once and records it in disposables. DocEntry,
 * DocNum, TransNum, FinancialPeriod and the creation and update dates have getters only.
 */
using System;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using DI = CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    partial class StockTransferSap : BaseCom.BaseCOMBridge, DI.StockTransfer
    {
        public String JournalMemo
        {
            get { return stocktransfer.JournalMemo; }
            set { stocktransfer.JournalMemo = value; }
        }

        public int PriceList
        {
            get { return stocktransfer.PriceList; }
            set { stocktransfer.PriceList = value; }
        }

        public int SalesPersonCode
        {
            get { return stocktransfer.SalesPersonCode; }
            set { stocktransfer.SalesPersonCode = value; }
        }

        public String FromWarehouse
        {
            get { return stocktransfer.FromWarehouse; }
            set { stocktransfer.FromWarehouse = value; }
        }

        public DI.DataBrowser Browser
        {
            get
            {
                // The wrapper is created only on first access and later calls return the same
                // instance, so the descriptor below is added once.
                if (browser == null)
                {
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(stocktransfer.Browser, this);

                    // Records the wrapper in disposables with a lambda that re-reads
                    // stocktransfer.Browser and the property name, so it is tracked with this
                    // object's other wrapped members.
                    disposables.Add(new BaseCom.DisposeDecriptor()
                    {
                        BaseObject = browser,
                        GetOriginSAPValueMethod = () => { return stocktransfer.Browser; },
                        NameProperty = "Browser",
                    });
                }

                return browser;
            }
        }

        public int DocEntry
        {
            get { return stocktransfer.DocEntry; }
        }

        public DateTime CreationDate
        {
            get { return stocktransfer.CreationDate; }
        }

        public DateTime UpdateDate
        {
            get { return stocktransfer.UpdateDate; }
        }

        public int FinancialPeriod
        {
            get { return stocktransfer.FinancialPeriod; }
        }

        public int TransNum
        {
            get { return stocktransfer.TransNum; }
        }

        public int DocNum
        {
            get { return stocktransfer.DocNum; }
        }

        public DateTime TaxDate
        {
            get { return stocktransfer.TaxDate; }
            set { stocktransfer.TaxDate = value; }
        }
    }
}
