/*
 * Exposes the Thursday, Friday and Saturday start and end times of a service contract as
 * read-write properties that pass straight through to the wrapped servicecontracts object, with
 * PostSharp logging each accessor.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP{
    partial class ServiceContractsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceContracts
    {
        /// <summary>
        /// Nothing is stored in this class, since every get and set goes to servicecontracts, and
        /// nothing here checks that a start precedes its end.
        /// </summary>
        [Log]
        public DateTime ThursdayStart { get => servicecontracts.ThursdayStart; set => servicecontracts.ThursdayStart=value; }
        [Log]
        public DateTime ThursdayEnd { get => servicecontracts.ThursdayEnd; set => servicecontracts.ThursdayEnd=value; }
        [Log]
        public DateTime FridayStart { get => servicecontracts.FridayStart; set => servicecontracts.FridayStart=value; }
        [Log]
        public DateTime FridayEnd { get => servicecontracts.FridayEnd; set => servicecontracts.FridayEnd=value; }
        [Log]
        public DateTime SaturdayStart { get => servicecontracts.SaturdayStart; set => servicecontracts.SaturdayStart=value; }
        [Log]
        public DateTime SaturdayEnd { get => servicecontracts.SaturdayEnd; set => servicecontracts.SaturdayEnd=value; }
    }
}
