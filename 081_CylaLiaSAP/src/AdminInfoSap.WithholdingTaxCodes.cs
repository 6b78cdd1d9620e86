/*
 * Exposes the withholding-tax settings of the `admininfo` COM object through the BaseLayer
 * `AdminInfo` interface, as one part of the partial `AdminInfoSap` class. `Wrapper.ConvertEnum`
 * translates the yes/no flags in each direction between the BaseLayer `BoYesNoEnum` and
 * `SAPbobsCOM.BoYesNoEnum`. The code strings are read and written straight through, with no
 * checks.
 */
using CylaLia.BaseLayer;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
    using SAP.BaseCom;
    using SAP.Wrapper;
    using BaseLayer;
    using BaseLayer.DI;

    internal partial class AdminInfoSap : BaseCOMBridge, BaseLayer.DI.AdminInfo
    {
        /// <summary>
        /// Reading converts the COM flag to the BaseLayer enum, and writing converts it back before
        /// assigning, so callers of this property never handle SAPbobsCOM types.
        /// </summary>
        public BoYesNoEnum SHandleWT
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.SHandleWT);
            }

            set
            {
                admininfo.SHandleWT = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// The value passes through unchanged, so a null or empty string reaches the COM object
        /// exactly as given.
        /// </summary>
        public string SDefaultWTCode
        {
            get
            {
                return admininfo.SDefaultWTCode;
            }

            set
            {
                admininfo.SDefaultWTCode = value;
            }
        }

        public string WithholdingTaxPHandle
        {
            get
            {
                return admininfo.WithholdingTaxPHandle;
            }

            set
            {
                admininfo.WithholdingTaxPHandle = value;
            }
        }

        public string PDefaultWTCode
        {
            get
            {
                return admininfo.PDefaultWTCode;
            }

            set
            {
                admininfo.PDefaultWTCode = value;
            }
        }

        public BoYesNoEnum WTLiableExpense
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.WTLiableExpense);
            }

            set
            {
                admininfo.WTLiableExpense = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
    }

}
