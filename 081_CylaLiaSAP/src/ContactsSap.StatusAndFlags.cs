/*
 * Exposes status, flag and location fields of the wrapped contacts object through the
 * CylaLia.BaseLayer.DI.Contacts interface, each getter and setter reading or writing that object
 * directly. String and int values pass through unchanged, while the two yes/no flags are converted
 * in both directions between the base-layer enum and the SAPbobsCOM enum.
 */
namespace CylaLia.SAP
{
    partial class ContactsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.Contacts
    {
        #region Contacts Members

        /// <summary>
        /// The getter converts the SAPbobsCOM value to the base-layer enum and the setter converts
        /// back, so callers of this property see only the base-layer type.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum Inactiveflag
        {
            get
            {
                return (CylaLia.BaseLayer.DI.BoYesNoEnum)CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(contacts.Inactiveflag);
            }
            set
            {
                contacts.Inactiveflag = (SAPbobsCOM.BoYesNoEnum)CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string State
        {
            get
            {
                return contacts.State;
            }
            set
            {
                contacts.State = value;
            }
        }

        public int PreviousActivity
        {
            get
            {
                return contacts.PreviousActivity;
            }
            set
            {
                contacts.PreviousActivity = value;
            }
        }

        public string Country
        {
            get
            {
                return contacts.Country;
            }
            set
            {
                contacts.Country = value;
            }
        }

        /// <summary>
        /// Status is passed through as a raw int, with no range check made here.
        /// </summary>
        public int Status
        {
            get
            {
                return contacts.Status;
            }
            set
            {
                contacts.Status = value;
            }
        }

        /// <summary>
        /// Converted the same way as Inactiveflag.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum Tentativeflag
        {
            get
            {
                return (CylaLia.BaseLayer.DI.BoYesNoEnum)CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(contacts.Tentativeflag);
            }
            set
            {
                contacts.Tentativeflag = (SAPbobsCOM.BoYesNoEnum)CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        #endregion
    }
}
