/*
 * Exposes part of a SAPbobsCOM Contacts object through the layer's Contacts interface by
 * forwarding each property to the wrapped COM object held in contacts. Enum properties are mapped
 * between the two matching enum types by Wrapper.ConvertEnum in both directions, while integer
 * properties pass through unchanged.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class ContactsSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.Contacts
    {
        public CylaLia.BaseLayer.DI.BoDurations DurationType
        {
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoDurations>(contacts.DurationType); }
            set { contacts.DurationType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDurations>(value); }
        }


        public int SalesEmployee
        {
            get { return contacts.SalesEmployee; }
            set { contacts.SalesEmployee = value; }
        }


        public int ContactPersonCode
        {
            get { return contacts.ContactPersonCode; }
            set { contacts.ContactPersonCode = value; }
        }

        public int HandledBy
        {
            get { return contacts.HandledBy; }
            set { contacts.HandledBy = value; }
        }

        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The wrapper is built only on the first read and cached in userfields, so later
                // reads return the same instance.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(contacts.UserFields, this);
                    // Registers the wrapper in disposables together with the property name and a
                    // delegate that reads contacts.UserFields afresh each time it is called.
                    disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => { return contacts.UserFields; }, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum Reminder
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(contacts.Reminder);
            }
            set { contacts.Reminder = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }
    }
}
