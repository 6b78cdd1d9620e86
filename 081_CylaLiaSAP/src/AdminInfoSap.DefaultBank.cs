/*
 * Exposes the default bank, branch, payment-service and parameter-folder settings of the AdminInfo
 * interface by forwarding each get and set straight to the admininfo field, so this part keeps no
 * state of its own. Only UsePASystem changes values on the way, converting between the layer's
 * BoYesNoEnum and the SAPbobsCOM one.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;

    internal partial class AdminInfoSap : CylaLia.SAP.BaseCom.BaseCOMBridge, BaseLayer.DI.AdminInfo
    {
        public string DefaultBankNo
        {
            get
            {
                return admininfo.DefaultBankNo;
            }
            set
            {
                admininfo.DefaultBankNo = value;
            }
        }

        public string DefaultBankAccount
        {
            get
            {
                return admininfo.DefaultBankAccount;
            }
            set
            {
                admininfo.DefaultBankAccount = value;
            }
        }

        /// <summary>
        /// No setter is defined, so the branch can only be read through this class.
        /// </summary>
        public string DefaultBranch
        {
            get
            {
                return admininfo.DefaultBranch;
            }
        }

        public BoYesNoEnum UsePASystem
        {
            get
            {
                // The type argument names the target, turning the SAPbobsCOM value into the
                // layer's own BoYesNoEnum so callers never handle the COM type.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.UsePASystem);
            }

            set
            {
                // Full qualification is required here because the unqualified BoYesNoEnum resolves
                // to the layer's enum through the using directive.
                admininfo.UsePASystem = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string ServiceCode
        {
            get
            {
                return admininfo.ServiceCode;
            }
            set
            {
                admininfo.ServiceCode = value;
            }
        }

        public string ServicePassword
        {
            get
            {
                return admininfo.ServicePassword;
            }
            // The password is stored and returned exactly as given.
            set
            {
                admininfo.ServicePassword = value;
            }
        }

        public string ParamFolderPath
        {
            get
            {
                return admininfo.ParamFolderPath;
            }
            set
            {
                admininfo.ParamFolderPath = value;
            }
        }
    }
}
