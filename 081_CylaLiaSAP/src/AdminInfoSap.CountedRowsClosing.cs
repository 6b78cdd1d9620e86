/*
 * Exposes five yes/no settings of the admininfo object under the layer's own BoYesNoEnum, so
 * callers never handle SAPbobsCOM types. Each getter reads the current value from admininfo and
 * converts it with Wrapper.ConvertEnum, and each setter converts the other way before assigning.
 * Nothing is cached here, so every read reflects the wrapped object's state at that moment.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class AdminInfoSap : BaseCOMBridge, AdminInfo
    {
        /// <summary>
        /// The setter has to convert to SAPbobsCOM.BoYesNoEnum because the two enums are distinct
        /// types despite sharing a name, and C# has no implicit conversion between enum types.
        /// </summary>
        public BaseLayer.DI.BoYesNoEnum CopySingleCounterToIndividualCounter
        {
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(admininfo.CopySingleCounterToIndividualCounter); }
            set { admininfo.CopySingleCounterToIndividualCounter = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BaseLayer.DI.BoYesNoEnum CloseCountedRowsWithZeroDifference
        {
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(admininfo.CloseCountedRowsWithZeroDifference); }
            set { admininfo.CloseCountedRowsWithZeroDifference = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BaseLayer.DI.BoYesNoEnum CloseCountedRowsWithoutConfirmation
        {
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(admininfo.CloseCountedRowsWithoutConfirmation); }
            set { admininfo.CloseCountedRowsWithoutConfirmation = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        /// <summary>
        /// These properties follow the same forwarding pattern as the counting flags above, with
        /// only the admininfo member changed.
        /// </summary>
        public BaseLayer.DI.BoYesNoEnum CalculateInWhseQtyBasedOnPostingDate
        {
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(admininfo.CalculateInWhseQtyBasedOnPostingDate); }
            set { admininfo.CalculateInWhseQtyBasedOnPostingDate = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public BaseLayer.DI.BoYesNoEnum RefreshInWhseQtyInDI
        {
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(admininfo.RefreshInWhseQtyInDI); }
            set { admininfo.RefreshInWhseQtyInDI = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }
    }
}
