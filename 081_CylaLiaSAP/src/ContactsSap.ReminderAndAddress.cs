/*
 * Exposes a contact's reminder, address and parent-object values by forwarding every read and
 * write to the wrapped contacts object. Enum-typed properties are converted between this layer's
 * enums and the SAPbobsCOM enums on each access. The other properties pass values through
 * unchanged.
 */
using CylaLia.BaseLayer;

using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class ContactsSap:BaseCOMBridge, Contacts
    {
        public double ReminderPeriod {
            get => contacts.ReminderPeriod;
            set => contacts.ReminderPeriod = value;
        }

        /// <summary>
        /// The getter converts to the local BoDurations and the setter converts back to
        /// SAPbobsCOM.BoDurations, so callers of this class work only with the local enum.
        /// </summary>
        public BoDurations ReminderType {
            get => Wrapper.Wrapper.ConvertEnum<BoDurations>(contacts.ReminderType);
            set => contacts.ReminderType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDurations >(value);
        }

        public string City {
            get => contacts.City;
            set => contacts.City = value;
        }

        public BoYesNoEnum Personalflag {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(contacts.Personalflag);
            set => contacts.Personalflag = Wrapper.Wrapper.ConvertEnum< SAPbobsCOM.BoYesNoEnum>(value);
        }

        public string Street {
            get => contacts.Street;
            set => contacts.Street = value;
        }

        /// <summary>
        /// Both parent-object properties have no setter, so they can only be read from the wrapped
        /// contact.
        /// </summary>
        public int ParentobjectId => contacts.ParentobjectId;

        public string Parentobjecttype => contacts.Parentobjecttype;

        public string Room {
            get => contacts.Room;
            set => contacts.Room = value;
        }
    }
}
