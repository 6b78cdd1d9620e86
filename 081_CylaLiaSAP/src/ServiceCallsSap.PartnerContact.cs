/*
 * Passes the BP-prefixed contact fields of a service call (second phone, cellular, fax, e-mail,
 * project code, territory) straight through to the wrapped servicecalls object, getting and
 * setting each one directly.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
    partial class ServiceCallsSap : BaseCOMBridge, ServiceCalls
    {
        /// <summary>
        /// Nothing is stored here, and the strings get no null or format checks before they reach
        /// servicecalls.
        /// </summary>
        public string BPPhone2 { get => servicecalls.BPPhone2; set => servicecalls.BPPhone2 = value; }
        public string BPCellular { get => servicecalls.BPCellular; set => servicecalls.BPCellular = value; }
        public string BPFax { get => servicecalls.BPFax; set => servicecalls.BPFax = value; }
        public string BPeMail { get => servicecalls.BPeMail; set => servicecalls.BPeMail = value; }
        public string BPProjectCode { get => servicecalls.BPProjectCode; set => servicecalls.BPProjectCode = value; }
        /// <summary>
        /// Territory is an int rather than a string, and it is forwarded without any range check.
        /// </summary>
        public int BPTerritory { get => servicecalls.BPTerritory; set => servicecalls.BPTerritory = value; }
    }
}
