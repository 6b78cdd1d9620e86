/*
 * Passes bin location attribute and item restriction properties straight through to the wrapped
 * binlocation object, so every read and write goes to that object directly with no caching or
 * validation in this class.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class BinLocationSap : BaseCOMBridge, BaseLayer.DI.BinLocation
    {
        /// <summary>
        /// Attribute7 through Attribute10 share one pattern: the getter returns the underlying
        /// value and the setter assigns the given value unchanged.
        /// </summary>
        public string Attribute7
        {
            get
            {
                return binlocation.Attribute7;
            }

            set
            {
                binlocation.Attribute7 = value;
            }
        }

        public string Attribute8
        {
            get
            {
                return binlocation.Attribute8;
            }

            set
            {
                binlocation.Attribute8 = value;
            }
        }

        public string Attribute9
        {
            get
            {
                return binlocation.Attribute9;
            }

            set
            {
                binlocation.Attribute9 = value;
            }
        }

        public string Attribute10
        {
            get
            {
                return binlocation.Attribute10;
            }

            set
            {
                binlocation.Attribute10 = value;
            }
        }

        /// <summary>
        /// Converts between this layer's restriction enum and the SAPbobsCOM enum in both
        /// directions, so each value must stay convertible by Wrapper.ConvertEnum.
        /// </summary>
        public CylaLia.BaseLayer.DI.BinRestrictItemEnum RestrictedItemType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BinRestrictItemEnum>(binlocation.RestrictedItemType);
            }

            set
            {
                binlocation.RestrictedItemType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BinRestrictItemEnum>(value);
            }
        }

        /// <summary>
        /// Stored as given; this setter does not consult RestrictedItemType, so callers set both
        /// themselves.
        /// </summary>
        public string SpecificItem
        {
            get
            {
                return binlocation.SpecificItem;
            }

            set
            {
                binlocation.SpecificItem = value;
            }
        }
    }
}
