/*
 * Exposes a service call's reminder type, location and address fields through the base-layer
 * interface by forwarding each property to the wrapped SAP object in servicecalls. Enum properties
 * are translated both ways with Wrapper.ConvertEnum, while integer and string properties pass
 * through unchanged.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    using SAPbobsCOM;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using CylaLia.BaseLayer;

    internal partial class ServiceCallsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceCalls
    {
        [Log]
        public BaseLayer.DI.BoDurations ReminderType
        {
            // Reads map the SAP enum to the base-layer enum, and the setter below converts back
            // before assigning.
            get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoDurations>(servicecalls.ReminderType);

            set => servicecalls.ReminderType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDurations>(value);
        }

        [Log]
        public int Location
        {
            // Passed straight through, with no conversion or range check here.
            get => servicecalls.Location;

            set => servicecalls.Location = value;
        }

        [Log]
        public string AddressName
        {
            get => servicecalls.AddressName;

            set => servicecalls.AddressName = value;
        }

        [Log]
        public BaseLayer.DI.BoAddressType AddressType
        {
            get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoAddressType>(servicecalls.AddressType);

            // Same two-way enum mapping as ReminderType, here for the address type.
            set => servicecalls.AddressType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoAddressType>(value);
        }

        [Log]
        public string Street
        {
            get => servicecalls.Street;

            set => servicecalls.Street = value;
        }

        [Log]
        public string City
        {
            get => servicecalls.City;

            set => servicecalls.City = value;
        }
    }
}
