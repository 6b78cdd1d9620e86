/*
 * Declares a time registration entry keyed by a settable Code. It records a base document, a
 * resource line, an operation, an employee and a status, and exposes Lines and Materials child
 * collections.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.TimeTempRegEntry
{
    /// <summary>
    /// This ObjectCode is the same string that ITimeTempMaterials gives in its child bean
    /// attribute.
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectType = "TimeTempRegEntry", ObjectCode = "CT_PF_TimeTempEntr", TableName = "@CT_PF_OTRT")]
    public interface ITimeTempRegEntry : IUDOBean
    {
        #region Properties

        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }
        string Name { get; set; }
        int U_BaseEntry { get; set; }
        int U_BaseNum { get; set; }
        DateTime U_DocDate { get; set; }
        string U_RscCode { get; set; }
        int U_RscLine { get; set; }
        string U_Status { get; set; }
        string U_OprCode { get; set; }
        string U_OprName { get; set; }
        int U_OprSequence { get; set; }
        int U_EmplID { get; set; }
        string U_ParentCode { get; set; }
        string U_LabourCode { get; set; }
        string U_Remark { get; set; }

        /// <summary>
        /// Lines and Materials have no setters, unlike the child collections on Team and
        /// WorkRegistration, so callers work on the instances the entry returns.
        /// </summary>
        ITimeTempRegLines Lines { get; }

        ITimeTempMaterials Materials { get; }
        #endregion

    }
}
