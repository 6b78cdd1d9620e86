/*
 * Passes the item's asset-assignment fields straight through to the wrapped items object, so reads
 * and writes act on it with no local copy or validation. Only StatisticalAsset transforms its
 * value.
 */
using System.Diagnostics.CodeAnalysis;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class ItemsSap : BaseCOMBridge, Items
    {
        public string AssetGroup { get => items.AssetGroup;
            set => items.AssetGroup = value;
        }

        public string InventoryNumber { get => items.InventoryNumber;
            set => items.InventoryNumber = value;
        }

        public int Technician { get => items.Technician;
            set => items.Technician = value;
        }

        public int Employee { get => items.Employee;
            set => items.Employee = value;
        }

        public int Location { get => items.Location;
            set => items.Location = value;
        }

        /// <summary>
        /// Both directions go through Wrapper.ConvertEnum, mapping between this layer's BoYesNoEnum
        /// and SAPbobsCOM.BoYesNoEnum.
        /// </summary>
        public BoYesNoEnum StatisticalAsset { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(items.StatisticalAsset);
            set => items.StatisticalAsset = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
    }
}
