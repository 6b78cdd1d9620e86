/*
 * Exposes the Thursday, Friday and Saturday start and end times of a contract template as DateTime
 * properties. Each getter and setter reads or writes the same-named member of contracttemplates
 * directly. Nothing here checks, converts or caches the value, so an end earlier than its start
 * passes through unchanged, and a read returns whatever that member holds when it is called.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class ContractTemplatesSap : BaseCOMBridge, ContractTemplates
    {
        /// <summary>
        /// Start and end are separate properties, so setting one leaves the other as it was.
        /// Changing a day's hours takes both setters.
        /// </summary>
        public DateTime ThursdayStart
        {
            get
            {
                return contracttemplates.ThursdayStart;
            }
            set
            {
                contracttemplates.ThursdayStart = value;
            }
        }

        public DateTime ThursdayEnd
        {
            get
            {
                return contracttemplates.ThursdayEnd;
            }
            set
            {
                contracttemplates.ThursdayEnd = value;
            }
        }

        public DateTime FridayStart
        {
            get
            {
                return contracttemplates.FridayStart;
            }
            set
            {
                contracttemplates.FridayStart = value;
            }
        }

        public DateTime FridayEnd
        {
            get
            {
                return contracttemplates.FridayEnd;
            }
            set
            {
                contracttemplates.FridayEnd = value;
            }
        }

        public DateTime SaturdayStart
        {
            get
            {
                return contracttemplates.SaturdayStart;
            }
            set
            {
                contracttemplates.SaturdayStart = value;
            }
        }

        /// <summary>
        /// Saturday gets no special weekend handling: it passes values through just as the weekday
        /// properties above do.
        /// </summary>
        public DateTime SaturdayEnd
        {
            get
            {
                return contracttemplates.SaturdayEnd;
            }
            set
            {
                contracttemplates.SaturdayEnd = value;
            }
        }

    }
}
