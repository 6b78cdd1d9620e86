/*
 * Exposes five settings of the admininfo object as properties of this partial class, reading and
 * writing it directly with no local caching. Enum-typed settings are translated in both directions
 * with Wrapper.ConvertEnum: getters turn the SAPbobsCOM value into this library's enum, and
 * setters turn it back. The integer setting passes through unchanged.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class AdminInfoSap : BaseCOMBridge, AdminInfo
    {
        /// <summary>
        /// Each get and set goes straight to admininfo, so a value read here reflects the object's
        /// current state.
        /// </summary>
        public BoGLMethods GLMethod
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoGLMethods>(admininfo.GLMethod);
            }
            set
            {
                admininfo.GLMethod = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoGLMethods>((value));
            }
        }
        public BoUniqueSerialNumber UniqueSerialNo
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoUniqueSerialNumber>(admininfo.UniqueSerialNo);
            }
            set
            {
                admininfo.UniqueSerialNo = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoUniqueSerialNumber>((value));
            }
        }
        /// <summary>
        /// The int is copied as-is both ways, and no range check happens here.
        /// </summary>
        public int MaxHistory
        {
            get
            {
                return admininfo.MaxHistory;
            }
            set
            {
                admininfo.MaxHistory = value;
            }
        }
        /// <summary>
        /// The AP and AR flags share the same two-way BoYesNoEnum conversion.
        /// </summary>
        public BoYesNoEnum ChangeDefReconAPAccounts
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.ChangeDefReconAPAccounts);
            }
            set
            {
                admininfo.ChangeDefReconAPAccounts = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>((value));
            }
        }
        public BoYesNoEnum ChangeDefReconARAccounts
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.ChangeDefReconARAccounts);
            }
            set
            {
                admininfo.ChangeDefReconARAccounts = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>((value));
            }
        }
    }
}
