/*
 * Declares a priority master record, bound to CT_PF_Priority and table @CT_PF_OPRI, keyed by a
 * string Code with no child rows.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Priority
{
    [AppEngineUDOBeanAttribute(Ignore = false, ObjectType = "Priority", ObjectCode = "CT_PF_Priority", TableName = "@CT_PF_OPRI")]
    public interface IPriority : IUDOBean
    {
        [AppEnginePropertyAttribute(IsMasterKey = true)]
        new String Code { get; set; }

        String Name { get; set; }
        String U_Description { get; set; }
        /// <summary>
        /// U_Order is an integer ordering value and U_IsDefault a yes/no flag; nothing in this
        /// interface enforces a single default.
        /// </summary>
        Int32 U_Order { get; set; }
        YesNoType U_IsDefault { get; set; }
    }
}
