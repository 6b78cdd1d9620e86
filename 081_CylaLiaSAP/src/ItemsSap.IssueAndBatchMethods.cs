/*
 * Exposes issue, batch, phantom, indirect-tax and inventory-unit settings of an item by forwarding
 * each get and set to the wrapped items object. Enum values cross between the BaseLayer.DI enums
 * and the SAPbobsCOM enums through Wrapper.ConvertEnum, with the target enum named as the type
 * argument.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    /// <summary>
    /// Physical implementation of <see cref="CylaLia.BaseLayer.DI.Items"/>.
    /// </summary>
    internal partial class ItemsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Items
    {
        /// <summary>
        /// Every property here reads and writes items directly, so nothing is cached in this class
        /// and a getter returns whatever the underlying object holds at call time.
        /// </summary>
        public BaseLayer.DI.BoYesNoEnum IndirectTax
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(items.IndirectTax);
            }
            set
            {
                // The setter converts the opposite way, targeting the SAPbobsCOM enum so the
                // assignment matches the underlying property type.
                items.IndirectTax = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BaseLayer.DI.BoIssueMethod IssueMethod
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoIssueMethod>(items.IssueMethod);
            }
            set
            {
                items.IssueMethod = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoIssueMethod>(value);
            }
        }

        public BaseLayer.DI.BoManageMethod SRIAndBatchManageMethod
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoManageMethod>(items.SRIAndBatchManageMethod);

            }
            set
            {
                items.SRIAndBatchManageMethod = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoManageMethod>(value);

            }
        }

        public BaseLayer.DI.BoYesNoEnum IsPhantom
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(items.IsPhantom);

            }
            set
            {
                items.IsPhantom = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);

            }
        }

        /// <summary>
        /// Unlike the enum properties, this string passes through unchanged in both directions.
        /// </summary>
        public string InventoryUOM
        {
            get
            {
                return items.InventoryUOM;
            }

            set
            {
                items.InventoryUOM = value;
            }
        }
    }
}
