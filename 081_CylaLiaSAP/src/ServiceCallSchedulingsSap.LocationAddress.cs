/*
 * Exposes a service call scheduling's unscheduled flag, location and address fields through the
 * BaseLayer interface. Each getter and setter reads or writes the same-named member of the wrapped
 * servicecallschedulings object directly, with no caching, so values always reflect its current
 * state. Only IsUnscheduled translates its value.
 */
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class ServiceCallSchedulingsSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceCallSchedulings
    {
        public CylaLia.BaseLayer.DI.BoYesNoEnum IsUnscheduled
        {
            get
            {
                // Translates the SAPbobsCOM yes/no value into the BaseLayer enum through
                // Wrapper.ConvertEnum, so callers of the interface never handle SAPbobsCOM types.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(servicecallschedulings.IsUnscheduled);
            }
            set
            {
                // On write the conversion runs the other way, and the wrapped object receives only
                // the translated value.
                servicecallschedulings.IsUnscheduled = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Location passes through as a plain int with no range check in this layer.
        /// </summary>
        public int Location
        {
            get
            {
                return servicecallschedulings.Location;
            }
            set
            {
                servicecallschedulings.Location = value;
            }
        }

        /// <summary>
        /// This and the following address strings are handed through unchanged, with no trimming or
        /// length check here.
        /// </summary>
        public string AddressName
        {
            get
            {
                return servicecallschedulings.AddressName;
            }
            set
            {
                servicecallschedulings.AddressName = value;
            }

        }

        public string AddressText
        {
            get
            {
                return servicecallschedulings.AddressText;
            }
            set
            {
                servicecallschedulings.AddressText = value;
            }
        }

        public string Street
        {
            get
            {
                return servicecallschedulings.Street;
            }
            set
            {
                servicecallschedulings.Street = value;
            }
        }

        public string City
        {
            get
            {
                return servicecallschedulings.City;
            }
            set
            {
                servicecallschedulings.City = value;
            }
        }
    }
}
