/*
 * Exposes a few administration settings by passing each property's get and set straight to the
 * admininfo object, so nothing is stored here. The string property passes its value through
 * unchanged. Each enum property hands its value to Wrapper.Wrapper.ConvertEnum, naming this
 * namespace's enum type when reading and the SAPbobsCOM enum type when writing, so callers of
 * these properties see only the wrapper's own enum types.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class AdminInfoSap : BaseCOMBridge, AdminInfo
    {

        /// <summary>
        /// SEPACreditorId
        /// </summary>
        public string SEPACreditorID
        {
            get
            {
                // Each read goes to admininfo, and nothing is cached here, so the result is
                // whatever admininfo holds at that moment.
                return admininfo.SEPACreditorID;
            }
            set
            {
                admininfo.SEPACreditorID = value;
            }
        }

        /// <summary>
        /// UseParentWIPInComponents
        /// </summary>
        public BoYesNoEnum UseParentWIPInComponents
        {
            get
            {
                // The type argument sets the direction of the conversion: here the admininfo value
                // becomes this namespace's BoYesNoEnum.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.UseParentWIPInComponents);
            }
            set
            {
                // A write converts the other way, to SAPbobsCOM.BoYesNoEnum, before the value
                // reaches admininfo.
                admininfo.UseParentWIPInComponents = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// DataOwnershipManageBy
        /// </summary>
        public BoDataOwnershipManageMethodEnum DataOwnershipManageBy
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoDataOwnershipManageMethodEnum>(admininfo.DataOwnershipManageBy);
            }
            set
            {
                // This follows the same two-way conversion, using the data-ownership enum pair.
                admininfo.DataOwnershipManageBy = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDataOwnershipManageMethodEnum>(value);
            }
        }

        /// <summary>
        /// AllowBPWithNoOwner
        /// </summary>
        public BoYesNoEnum AllowBPWithNoOwner
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.AllowBPWithNoOwner);
            }
            set
            {
                admininfo.AllowBPWithNoOwner = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Set resources default warehouse during the item master data addition.
        /// </summary>
        public BoYesNoEnum SetResourcesWarehouses
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.SetResourcesWarehouses);
            }
            set
            {
                admininfo.SetResourcesWarehouses = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
    }
}
