/*
 * Exposes the bin-allocation and open-quantity fields of a SAP stock transfer line through a
 * wrapper around the COM line held in stocktransfer_lines. Each scalar property reads or writes
 * the matching COM property directly, so values always reflect the live COM object and nothing is
 * cached. Only setters carry the PostSharp detailed log aspect, so writes are traced and reads are
 * not. The two child collections are wrapped lazily on first read and registered in the shared
 * disposables list, so later reads return the same wrapper instance.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class StockTransfer_LinesSap: BaseCOMBridge, StockTransfer_Lines
    {

        #region Properties

        public int BaseEntry
        {
            get
            {
                return stocktransfer_lines.BaseEntry;
            }

            // The log aspect sits on the setter alone, so only changes to BaseEntry are traced.
            [Log("detailed")]
            set
            {
                stocktransfer_lines.BaseEntry = value;
            }
        }
        /// <summary>
        /// DocEntry has no setter, so callers can only read it.
        /// </summary>
        public int DocEntry
        {
            get
            {
                return stocktransfer_lines.DocEntry;
            }
        }

        public double UnitPrice
        {
            get
            {
                return stocktransfer_lines.UnitPrice;
            }

            [Log("detailed")]
            set
            {
                stocktransfer_lines.UnitPrice = value;
            }
        }

        public string FromWarehouseCode
        {
            get
            {
                return stocktransfer_lines.FromWarehouseCode;
            }

            [Log("detailed")]
            set
            {
                stocktransfer_lines.FromWarehouseCode = value;
            }
        }

        public StockTransferLinesBinAllocations BinAllocations
        {
            get
            {
                // The wrapper is built only while the field is null, so repeated reads neither
                // create new wrappers nor add duplicate disposable entries.
                if (binallocations == null)
                {
                    binallocations = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.StockTransferLinesBinAllocations>(stocktransfer_lines.BinAllocations, this);
                    // The descriptor's lambda reads stocktransfer_lines.BinAllocations again each
                    // time it runs, instead of keeping the COM child fetched here, and
                    // NameProperty labels the entry.
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = binallocations, GetOriginSAPValueMethod = () => stocktransfer_lines.BinAllocations, NameProperty = "BinAllocations" });
                }
                return binallocations;
            }
        }

        public int UoMEntry
        {
            get
            {
                return stocktransfer_lines.UoMEntry;
            }

            [Log("detailed")]
            set
            {
                stocktransfer_lines.UoMEntry = value;
            }
        }

        public string UoMCode
        {
            get
            {
                return stocktransfer_lines.UoMCode;
            }
        }

        public double InventoryQuantity
        {
            get
            {
                return stocktransfer_lines.InventoryQuantity;
            }

            [Log("detailed")]
            set
            {
                stocktransfer_lines.InventoryQuantity = value;
            }
        }

        /// <summary>
        /// Both remaining-open quantities are read-only and come straight from the COM line.
        /// </summary>
        public double RemainingOpenQuantity
        {
            get
            {
                return stocktransfer_lines.RemainingOpenQuantity;
            }
        }

        public double RemainingOpenInventoryQuantity
        {
            get
            {
                return stocktransfer_lines.RemainingOpenInventoryQuantity;
            }
        }

        public BoStatus LineStatus
        {
            get
            {
                // The COM status is passed through ConvertEnum, so callers receive the wrapper's
                // BoStatus type and not the SAPbobsCOM one.
                return Wrapper.Wrapper.ConvertEnum<BoStatus>(stocktransfer_lines.LineStatus);
            }
        }

        public CCDNumbers CCDNumbers
        {
            get
            {
                if (ccdnumbers == null)
                {
                    // Built on first read and registered for disposal, the same way as
                    // BinAllocations.
                    ccdnumbers = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CCDNumbers>(stocktransfer_lines.CCDNumbers, this);
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = ccdnumbers, GetOriginSAPValueMethod = () => stocktransfer_lines.CCDNumbers, NameProperty = "CCDNumbers" });
                }
                return ccdnumbers;
            }
        }
    }
    #endregion
}
