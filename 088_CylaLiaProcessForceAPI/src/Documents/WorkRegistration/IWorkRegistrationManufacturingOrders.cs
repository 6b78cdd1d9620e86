/*
 * Declares a manufacturing order line of a work registration. U_DocEntry, U_RtgCode and
 * U_RtgOprCode are the three values AssignManufacturingOrder takes, and the DS_ properties carry
 * operation details.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.WorkRegistration
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_WorkRegDoc")]
    public interface IWorkRegistrationManufacturingOrders : IUDOChildBean, IEnumerable<IWorkRegistrationManufacturingOrders>
    {
        [AppEnginePropertyIgnore] string Code { get; }
        int LineId { get; }
        [AppEnginePropertyIgnore] string Object { get; }
        [AppEnginePropertyIgnore] int LogInst { get; }
        int U_DocEntry { get; set; }
        string U_RtgCode { get; set; }
        int U_RtgOprCode { get; set; }

        [AppEnginePropertyIgnore] string DS_OprCode { get; }
        [AppEnginePropertyIgnore] string DS_OprName { get; }
        /// <summary>
        /// DS_MorDocEntry is the only DS_ property here with a setter, and it is a string while
        /// U_DocEntry is an int.
        /// </summary>
        [AppEnginePropertyIgnore] string DS_MorDocEntry { get; set; }
    }
}
