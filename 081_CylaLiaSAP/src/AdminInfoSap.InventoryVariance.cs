/*
 * Exposes the inventory posting and counting variance settings of the wrapped admininfo object
 * through the CylaLia AdminInfo interface. Each property reads and writes straight through to that
 * object, so nothing is cached here and changes show up at once on both sides. The one enum
 * property converts between the CylaLia and SAPbobsCOM yes/no enums by cast.
 */
using SAP = CylaLia.SAP.Wrapper;
using CylaLiaWrapper=CylaLia.SAP.Wrapper;

using DiWrapped=SAPbobsCOM;
using DiWrapper=CylaLia.BaseLayer.DI;


namespace CylaLia.SAP
{
    partial class AdminInfoSap : CylaLia.SAP.BaseCom.BaseCOMBridge,CylaLia.BaseLayer.DI.AdminInfo
    {

        public double InventoryPostingHighlightVariance
        {
            get
            {
                return admininfo.InventoryPostingHighlightVariance;
            }
            set
            {
                admininfo.InventoryPostingHighlightVariance = value;
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum InventoryPostingReleaseOnlySerialAndBatch
        {
            get
            {
                // The cast keeps the underlying integer, so values map correctly only while both
                // BoYesNoEnum types number their members alike.
                return (DiWrapper.BoYesNoEnum)admininfo.InventoryPostingReleaseOnlySerialAndBatch;
            }
            set
            {
                // An enum cast does not check its value, so a number with no matching SAPbobsCOM
                // member is passed on unchanged.
                admininfo.InventoryPostingReleaseOnlySerialAndBatch = (DiWrapped.BoYesNoEnum)value;
            }
        }

        public double InventoryCountingHighlightVariance
        {
            get
            {
                return admininfo.InventoryCountingHighlightVariance;
            }
            set
            {
                admininfo.InventoryCountingHighlightVariance = value;
            }
        }

        /// <summary>
        /// Doubles here and in the other variance properties are stored and returned as given, with
        /// no rounding or range check in this layer.
        /// </summary>
        public double InventoryCountingHighlightMaxVariance
        {
            get
            {
                return admininfo.InventoryCountingHighlightMaxVariance;
            }
            set
            {
                admininfo.InventoryCountingHighlightMaxVariance = value;
            }
        }


        public double InventoryCountingHighlightCountersDifference
        {
            get
            {
                return admininfo.InventoryCountingHighlightCountersDifference;
            }
            set
            {
                admininfo.InventoryCountingHighlightCountersDifference = value;
            }
        }
     }
}
