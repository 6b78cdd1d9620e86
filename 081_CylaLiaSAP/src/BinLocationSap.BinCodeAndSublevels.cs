/*
 * Exposes some of a bin location's fields by forwarding each property to the wrapped binlocation
 * object, so every read and write goes straight to it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    internal partial class BinLocationSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.BinLocation
    {
        /// <summary>
        /// Strings pass through unchanged in both directions, as in the other string properties
        /// here.
        /// </summary>
        public string Sublevel3
        {
            get { return binlocation.Sublevel3; }
            set { binlocation.Sublevel3 = value; }
        }

        public string Sublevel4
        {
            get { return binlocation.Sublevel4; }
            set { binlocation.Sublevel4 = value; }
        }

        /// <summary>
        /// There is no setter, so callers can read the bin code but cannot assign it.
        /// </summary>
        public string BinCode
        {
            get { return binlocation.BinCode; }
        }

        /// <summary>
        /// Wrapper.ConvertEnum maps between the base layer's BoYesNoEnum and
        /// SAPbobsCOM.BoYesNoEnum, so callers never handle the SAP enum.
        /// </summary>
        public BoYesNoEnum Inactive
        {
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(binlocation.Inactive); }
            set { binlocation.Inactive = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public string Description
        {
            get { return binlocation.Description; }
            set { binlocation.Description = value; }
        }

        public string AlternativeSortCode
        {
            get { return binlocation.AlternativeSortCode; }
            set { binlocation.AlternativeSortCode = value; }
        }

        public string BarCode
        {
            get { return binlocation.BarCode; }
            set { binlocation.BarCode = value; }
        }
    }
}
