/*
 * Forwards six address-related string properties of the service call scheduling bridge straight to
 * the servicecallschedulings object, so each get reads that object and each set writes it. These
 * properties keep no values of their own, so reads show whatever that object currently holds.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    internal partial class ServiceCallSchedulingsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceCallSchedulings, IDisposable, IBaseSap
    {
        /// <summary>
        /// Assigned values, null included, go through unchanged, with no validation or trimming
        /// here.
        /// </summary>
        public string StreetNo
        {
            get { return servicecallschedulings.StreetNo; }
            set { servicecallschedulings.StreetNo = value; }
        }

        public string ZipCode
        {
            get { return servicecallschedulings.ZipCode; }
            set { servicecallschedulings.ZipCode = value; }
        }

        public string Block
        {
            get { return servicecallschedulings.Block; }
            set { servicecallschedulings.Block = value; }
        }

        public string County
        {
            get { return servicecallschedulings.County; }
            set { servicecallschedulings.County = value; }
        }

        public string TaxOffice
        {
            get { return servicecallschedulings.TaxOffice; }
            set { servicecallschedulings.TaxOffice = value; }
        }

        public string GlobalLocNum
        {
            get { return servicecallschedulings.GlobalLocNum; }
            set { servicecallschedulings.GlobalLocNum = value; }
        }

    }
}
