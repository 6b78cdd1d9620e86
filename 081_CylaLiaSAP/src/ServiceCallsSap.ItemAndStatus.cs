/*
 * Exposes service call fields by forwarding each property get and set straight to the wrapped
 * servicecalls object, with nothing cached here. Priority also converts between the wrapper enum
 * and the SAPbobsCOM enum through Wrapper.ConvertEnum, once in each direction.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class ServiceCallsSap : BaseCOMBridge, ServiceCalls
    {
        public DateTime ResolutionTime
        {
            get { return servicecalls.ResolutionTime; }
            set { servicecalls.ResolutionTime = value; }
        }

        public int Origin
        {
            get { return servicecalls.Origin; }
            set { servicecalls.Origin = value; }
        }

        public string ItemCode
        {
            get { return servicecalls.ItemCode; }
            set { servicecalls.ItemCode = value; }
        }

        public string ItemDescription
        {
            get { return servicecalls.ItemDescription; }
            set { servicecalls.ItemDescription = value; }
        }

        /// <summary>
        /// Has no setter, so callers can read the item group but not assign it.
        /// </summary>
        public int ItemGroupCode => servicecalls.ItemGroupCode;

        public int Status {
            get { return servicecalls.Status; }
            set { servicecalls.Status = value; }
        }

        public BoSvcCallPriorities Priority
        {
            // The conversion runs on every read, since the wrapped object stores its own
            // SAPbobsCOM enum type.
            get { return Wrapper.Wrapper.ConvertEnum<BoSvcCallPriorities>(servicecalls.Priority); }
            set { servicecalls.Priority = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoSvcCallPriorities>(value); }
        }
    }
}
