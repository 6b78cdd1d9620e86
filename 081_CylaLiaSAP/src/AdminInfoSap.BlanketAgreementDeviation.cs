/*
 * Exposes five settings of the shared admininfo object as properties typed with this layer's own
 * enums. Each getter reads the matching admininfo field and passes it through
 * Wrapper.Wrapper.ConvertEnum to the local enum type. Each setter converts back to the SAPbobsCOM
 * enum type before assigning. Nothing is cached, so every read and write goes straight to that
 * object.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class AdminInfoSap : BaseCOMBridge, AdminInfo
    {
        public BoYesNoEnum AutoAssignOnlyValidAPBA
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.admininfo.AutoAssignOnlyValidAPBA);
            }
            set
            {
                // The global:: prefix selects the SAPbobsCOM enum, because the unqualified
                // BoYesNoEnum here is the local type this property exposes.
                admininfo.AutoAssignOnlyValidAPBA = Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum AutoAssignOnlyValidARBA
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.admininfo.AutoAssignOnlyValidARBA);
            }
            set
            {
                admininfo.AutoAssignOnlyValidARBA = Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// The generic argument of ConvertEnum sets the direction: the local
        /// BADivationAlertLevelEnum on get, the SAPbobsCOM one on set.
        /// </summary>
        public BADivationAlertLevelEnum ActionWhenDeviateFromBAForPO
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BADivationAlertLevelEnum>(this.admininfo.ActionWhenDeviateFromBAForPO);
            }
            set
            {
                admininfo.ActionWhenDeviateFromBAForPO = Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.BADivationAlertLevelEnum>(value);
            }
        }

        public BADivationAlertLevelEnum ActionWhenDeviateFromBAForGRPO
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BADivationAlertLevelEnum>(this.admininfo.ActionWhenDeviateFromBAForGRPO);
            }
            set
            {
                admininfo.ActionWhenDeviateFromBAForGRPO = Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.BADivationAlertLevelEnum>(value);
            }
        }

        public BADivationAlertLevelEnum ActionWhenDeviateFromBAForAccounting
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BADivationAlertLevelEnum>(this.admininfo.ActionWhenDeviateFromBAForAccounting);
            }
            set
            {
                // This writes to the same admininfo instance that every other property here reads.
                admininfo.ActionWhenDeviateFromBAForAccounting = Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.BADivationAlertLevelEnum>(value);
            }
        }
    }
}
