/*
 * Exposes the renewal, reminder and coverage-period fields of the wrapped SAPbobsCOM service
 * contract object (servicecontracts) through the BaseLayer.DI interface. Enum values are
 * translated between the layer's enums and SAPbobsCOM's with Wrapper.ConvertEnum in both
 * directions, while ints and dates pass straight through. Each setter rethrows any exception
 * unchanged.
 */
using System;

namespace CylaLia.SAP
{
    partial class ServiceContractsSap : BaseCom.BaseCOMBridge, BaseLayer.DI.ServiceContracts
    {
        /// <summary>
        /// The getter converts from SAPbobsCOM.BoYesNoEnum and the setter converts back to it, both
        /// with ConvertEnum, so reads and writes share one mapping.
        /// </summary>
        public BaseLayer.DI.BoYesNoEnum Renewal
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(servicecontracts.Renewal);
            }
            set
            {
                try
                {
                    servicecontracts.Renewal = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
                }
                catch (Exception e)
                {
                    // A bare throw keeps the original stack trace, so the caller sees the COM
                    // object's own exception.
                    throw;
                }
            }
        }
        public int ReminderTime
        {
            get
            {
                return this.servicecontracts.ReminderTime;
            }
            set
            {
                try
                {
                    // The value goes to the COM object unchanged, and no range check happens in
                    // this code.
                    this.servicecontracts.ReminderTime = value;
                }
                catch (Exception e)
                {
                    throw;
                }
            }
        }
        public BaseLayer.DI.BoRemindUnits RemindUnit
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoRemindUnits>(this.servicecontracts.RemindUnit);
            }
            set
            {
                try
                {
                    servicecontracts.RemindUnit = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoRemindUnits>(value);
                }
                catch (Exception e)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// There is no setter, so this value can only be read from the wrapped object.
        /// </summary>
        public int DurationOfCoverage
        {
            get
            {
                return this.servicecontracts.DurationOfCoverage;
            }
        }
        public System.DateTime StartDate
        {
            get
            {
                return this.servicecontracts.StartDate;
            }
            set
            {
                try
                {
                    // StartDate and EndDate are set independently, and nothing here checks that
                    // the start comes before the end.
                    this.servicecontracts.StartDate = value;
                }
                catch (Exception e)
                {
                    throw;
                }
            }
        }
        public System.DateTime EndDate
        {
            get
            {
                return this.servicecontracts.EndDate;
            }
            set
            {
                try
                {
                    this.servicecontracts.EndDate = value;
                }
                catch (Exception e)
                {
                    throw;
                }
            }
        }
    }
}
