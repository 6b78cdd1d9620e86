/*
 * Exposes an item's type, class and service-code fields by forwarding each property to the shared
 * `items` object. Enum values are converted between the BaseLayer and SAPbobsCOM enum types in
 * both directions, while integer codes pass through unchanged.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class ItemsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Items, IBaseSap
    {
        /// <summary>
        /// Reads convert the stored SAPbobsCOM value into the BaseLayer enum and writes convert
        /// back, so callers never handle SAPbobsCOM enum types directly.
        /// </summary>
        public BaseLayer.DI.ItemTypeEnum ItemType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.ItemTypeEnum>(items.ItemType);
            }
            set
            {
                items.ItemType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ItemTypeEnum>(value);
            }
        }

        public BaseLayer.DI.ItemClassEnum ItemClass
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.ItemClassEnum>(items.ItemClass);
            }
            set
            {
                items.ItemClass = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ItemClassEnum>(value);
            }
        }

        /// <summary>
        /// These codes are read and written as is, with no range check or conversion.
        /// </summary>
        public int OutgoingServiceCode { get => items.OutgoingServiceCode; set => items.OutgoingServiceCode = value; }
        public int IncomingServiceCode { get => items.IncomingServiceCode; set => items.IncomingServiceCode = value; }
        public int ServiceGroup { get => items.ServiceGroup; set => items.ServiceGroup = value; }
        public int NCMCode { get => items.NCMCode; set => items.NCMCode = value; }
    }
}
