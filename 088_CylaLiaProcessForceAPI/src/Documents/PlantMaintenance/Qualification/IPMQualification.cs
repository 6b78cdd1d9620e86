/*
 * Declares a qualification master record, bound to CT_PF_Qualifctn and table @CT_PF_OQLF, keyed by
 * a string Code with no child rows.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Qualification
{
    [AppEngineUDOBeanAttribute(Ignore = false, ObjectType = "PMQualification", ObjectCode = "CT_PF_Qualifctn", TableName = "@CT_PF_OQLF")]
    public interface IPMQualification : IUDOBean
    {
        [AppEnginePropertyAttribute(IsMasterKey = true)]
        new String Code { get; set; }

        String Name { get; set; }
        String U_Description { get; set; }
        String U_Class { get; set; }
        /// <summary>
        /// The active and training record flags both use YesNoType and are both settable.
        /// </summary>
        YesNoType U_Active { get; set; }
        YesNoType U_TrainingRecord { get; set; }
    }
}
