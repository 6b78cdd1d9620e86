/*
 * Exposes a set of line values (return reason, stage fields, NCM code, ship-from, gross profit and
 * owner) by passing each get and set straight through to the wrapped document_lines object.
 * CCDNumbers is the only property that keeps its own state. On first read it builds a wrapper,
 * caches it in the ccdnumbers field and adds a descriptor for it to disposables, so that list also
 * tracks this wrapper.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class Document_LinesSap : BaseCom.BaseCOMBridge, Document_Lines

    {
        public int ReturnReason
        {
            get
            {
                return document_lines.ReturnReason;
            }
            set
            {
                document_lines.ReturnReason = value;
            }
        }

        /// <summary>
        /// The three stage properties have getters only, so code using this interface can read them
        /// but never assign them.
        /// </summary>
        public int StgSeqNum
        {
            get
            {
                return document_lines.StgSeqNum;
            }
        }

        public int StgEntry
        {
            get
            {
                return document_lines.StgEntry;
            }
        }

        public string StgDesc
        {
            get
            {
                return document_lines.StgDesc;
            }
        }

        public int NCMCode
        {
            get
            {
                return document_lines.NCMCode;
            }
            set
            {
                document_lines.NCMCode = value;
            }
        }

        public CCDNumbers CCDNumbers
        {
            get
            {
                // Because of this null check, the wrapper is built once per instance. Every later
                // read returns the cached object rather than wrapping document_lines.CCDNumbers
                // again.
                if (ccdnumbers == null)
                {
                    this.ccdnumbers = document_lines.CCDNumbers.GetWrapper<SAPbobsCOM.CCDNumbers>(this);
                    // The descriptor stores the wrapper, its property name, and a lambda that
                    // re-reads document_lines.CCDNumbers each time it is called rather than
                    // holding that value.
                    disposables.Add(new BaseCom.DisposeDecriptor
                        {
                            BaseObject = ccdnumbers,
                            GetOriginSAPValueMethod = () =>
                                {
                                    return document_lines.CCDNumbers;
                                },
                            NameProperty = "CCDNumbers"
                        }
                    );
                }
                return ccdnumbers;
            }
        }
       
        public string ShipFromCode
        {
            get
            {
                return document_lines.ShipFromCode;
            }
            set
            {
                document_lines.ShipFromCode = value;
            }
        }

        public string ShipFromDescription
        {
            get
            {
                return document_lines.ShipFromDescription;
            }
            set
            {
                document_lines.ShipFromDescription = value;
            }
        }

        /// <summary>
        /// The three gross profit variants (plain, FC and SC) are read-only here and pass the
        /// underlying values through unchanged.
        /// </summary>
        public double GrossProfit
        {
            get
            {
                return document_lines.GrossProfit;
            }
        }

        public double GrossProfitFC
        {
            get
            {
                return document_lines.GrossProfitFC;
            }
        }

        public double GrossProfitSC
        {
            get
            { 
                return document_lines.GrossProfitSC;
            }
        }

        public int OwnerCode
        {
            get
            {
                return document_lines.OwnerCode;
            }
            set
            {
                document_lines.OwnerCode = value;
            }
        }
    }
}
