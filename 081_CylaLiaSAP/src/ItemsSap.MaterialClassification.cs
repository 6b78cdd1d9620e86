/*
 * Exposes an item's material-classification fields by passing every get and set straight to the
 * wrapped items object, so nothing is cached here. The two enum properties convert between this
 * namespace's enums and the SAPbobsCOM ones through Wrapper.ConvertEnum; integer and string values
 * pass through unchanged.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class ItemsSap : BaseCom.BaseCOMBridge, Items
    {
        public BoMaterialTypes MaterialType
        {
            get
            {
                // Reading converts the SAPbobsCOM value into this library's BoMaterialTypes, so
                // callers never handle the COM enum type.
                return Wrapper.Wrapper.ConvertEnum<BoMaterialTypes>(items.MaterialType);
            }
            set
            {
                // Writing converts the other way before assigning, since the wrapped object takes
                // the SAPbobsCOM enum type.
                items.MaterialType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoMaterialTypes>(value);
            }
        }

        public int MaterialGroup
        {
            get
            {
                return items.MaterialGroup;
            }
            set
            {
                items.MaterialGroup = value;
            }
        }

        public int ProductSource
        {
            get
            {
                return items.ProductSource;
            }
            set
            {
                items.ProductSource = value;
            }
        }

        public BoYesNoEnum AutoCreateSerialNumbersOnRelease
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(items.AutoCreateSerialNumbersOnRelease);
            }
            set
            {
                // The same two-way conversion as MaterialType, here for the yes/no enum.
                items.AutoCreateSerialNumbersOnRelease = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public int DNFEntry
        {
            get
            {
                return items.DNFEntry;
            }
            set
            {
                // Assigned as given, with no range check in this setter.
                items.DNFEntry = value;
            }
        }

        public string GTSItemSpec
        {
            get
            {
                return items.GTSItemSpec;
            }
            set
            {
                items.GTSItemSpec = value;
            }
        }
    }
}
