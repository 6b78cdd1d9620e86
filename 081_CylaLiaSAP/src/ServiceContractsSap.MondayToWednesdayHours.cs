/*
 * Exposes the Monday to Wednesday start and end times as DateTime properties, each read from and
 * written to the same-named member of servicecontracts with no conversion, so this partial class
 * holds no copy of its own.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    internal partial class ServiceContractsSap : BaseCOMBridge, ServiceContracts, IDisposable, IBaseSap
    {
        /// <summary>
        /// No check that a start falls before its end, on any day.
        /// </summary>
        public DateTime MondayStart
        {
            get => servicecontracts.MondayStart;
            set => servicecontracts.MondayStart = value;
        }

        public DateTime MondayEnd
        {
            get => servicecontracts.MondayEnd;
            set => servicecontracts.MondayEnd = value;
        }

        public DateTime TuesdayStart
        {
            get => servicecontracts.TuesdayStart;
            set => servicecontracts.TuesdayStart = value;
        }

        public DateTime TuesdayEnd
        {
            get => servicecontracts.TuesdayEnd;
            set => servicecontracts.TuesdayEnd = value;
        }

        public DateTime WednesdayStart
        {
            get => servicecontracts.WednesdayStart;
            set => servicecontracts.WednesdayStart = value;
        }

        /// <summary>
        /// The setter writes straight through, so the change is visible through servicecontracts at
        /// once.
        /// </summary>
        public DateTime WednesdayEnd
        {
            get => servicecontracts.WednesdayEnd;
            set => servicecontracts.WednesdayEnd = value;
        }
    }
}
