using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BinLocation))]
    partial class BinLocationSap : BaseCom.BaseCOMBridge, BinLocation
    {
        /// <summary>
        /// The one DI API object every property reads and writes straight through; no values are
        /// cached here, so changes reach the wrapped record at once.
        /// </summary>
        private SAPbobsCOM.BinLocation binlocation;
        /// <summary>
        /// Held only by this wrapper and never passed to the wrapped object.
        /// </summary>
        private string tokenValue;
        private Fields userfields;

        public SAPbobsCOM.BinLocation OriginalSapObject
        {
            get
            {
                return binlocation;
            }
            // Private, so after construction only this class can swap the wrapped object.
            private set
            {
                binlocation = value;
            }
        }

        /// <summary>
        /// The wrapped object is stored as given, with no null check, so a null argument only fails
        /// on first property access.
        /// </summary>
        public BinLocationSap(SAPbobsCOM.BinLocation __binlocation)
        {
            binlocation = __binlocation;
        }

        public string Token
        {
            get
            {
                return tokenValue;
            }
            set
            {
                tokenValue = value;
            }
        }

        /// <summary>
        /// Get the Absolute Entry Number of the Bin Location.
        /// </summary>
        public int AbsEntry
        {
            // Read-only here; the entry number is not settable through this wrapper.
            get
            {
                return binlocation.AbsEntry;
            }
        }

        /// <summary>
        /// Returns or sets the identifier of the warehouse, to which the Bin Location is assigned to. 
        /// </summary>
        public string Warehouse
        {
            get
            {
                return binlocation.Warehouse;
            }
            set
            {
                binlocation.Warehouse = value;
            }
        }

        /// <summary>
        /// Returns or sets the first sublevel of the Bin Location.
        /// </summary>
        public string Sublevel1
        {
            get
            {
                return binlocation.Sublevel1;
            }
            set
            {
                binlocation.Sublevel1 = value;
            }
        }

        /// <summary>
        /// Returns or sets the second sublevel of the Bin Location.
        /// </summary>
        public string Sublevel2
        {
            get
            {
                return binlocation.Sublevel2;
            }
            set
            {
                binlocation.Sublevel2 = value;
            }
        }
    }
}
