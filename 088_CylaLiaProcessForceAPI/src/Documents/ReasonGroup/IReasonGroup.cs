/*
 * Declares a reason group record whose interface attribute ties it to the @CT_PF_ORSGRP table and
 * the CT_PF_ReasonGroups object code. Most members are read-only, and only the four U_ fields can
 * be set by callers. The interface also requires IDisposable.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
namespace CylaLia.ProcessForce.API.Documents.ReasonGroup
{
    [AppEngineUDOBean(Ignore = false,
                     ObjectType = "ReasonGroup",
                     TableName = "@CT_PF_ORSGRP",
                     ObjectCode = "CT_PF_ReasonGroups",
                     UDOVersion = "UDO_10")]
    public interface IReasonGroup : IUDOBean, IDisposable
    {
        /// <summary>
        /// Code is flagged as the master key, so it is the value that identifies a record.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; }
        string Name { get; }
        int DocEntry { get; }
        string Canceled { get; }
        string Object { get; }

        /// <summary>
        /// LogInst, the create and update stamps and DataSource all carry the ignore attribute.
        /// </summary>
        [AppEnginePropertyIgnore]
        int LogInst { get; }
        int UserSign { get; }
        string Transfered { get; }

        [AppEnginePropertyIgnore]
        DateTime CreateDate { get; }
        [AppEnginePropertyIgnore]
        DateTime CreateTime { get; }
        [AppEnginePropertyIgnore]
        DateTime UpdateDate { get; }
        [AppEnginePropertyIgnore]
        DateTime UpdateTime { get; }
        [AppEnginePropertyIgnore]
        string DataSource { get; }
        string U_PFVersion { get; set; }
        string U_PFDBVersion { get; set; }
        /// <summary>
        /// This is the only property flagged as required.
        /// </summary>
        [AppEngineProperty(Required = true)]
        string U_ReasonGrpCode { get; set; }
        string U_ReasonGrpDesc { get; set; }

    }
}
