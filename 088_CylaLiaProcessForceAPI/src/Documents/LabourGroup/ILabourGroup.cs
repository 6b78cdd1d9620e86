/*
 * Declares a labour group record mapped to @CT_PC_OLGR. Code has a setter here, while the other
 * system columns and Name are get-only.
 */
using System;
using CylaLia.ProcessForce.API.Core;

using CylaLia.AppEngine.DataAnnotations;

namespace CylaLia.ProcessForce.API.Documents.LabourGroup
{
    /// <summary>
    /// ObjectCode and TableName are the same CT_PC_OLGR value, and both use a CT_PC prefix instead
    /// of the CT_PF prefix the item beans use.
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectType = "LabourGroup", ObjectCode = "CT_PC_OLGR", TableName = "@CT_PC_OLGR", UDOVersion = "UDO_10")]
    public interface ILabourGroup : IUDOBean
    {
        /// <summary>
        /// Code is both the master key and settable, so callers assign the key themselves.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }

        string Name { get; }

        int DocEntry { get; }

        string Canceled { get; }

        string Object { get; }

        int LogInst { get; }

        int UserSign { get; }

        string Transfered { get; }

        /// <summary>
        /// U_PFVersion and U_PFDBVersion are settable strings, with no format enforced in this
        /// declaration.
        /// </summary>
        string U_PFVersion { get; set; }

        string U_PFDBVersion { get; set; }

        /// <summary>
        /// U_GrpType is a free string rather than an enum, and it is not marked Required.
        /// </summary>
        string U_GrpType { get; set; }

        #region Inherited Properties

        /// <summary>
        /// Create Date
        /// </summary>
        [AppEnginePropertyIgnore]
        new DateTime CreateDate { get; }

        [AppEnginePropertyIgnore]
        new DateTime CreateTime { get; }

        [AppEnginePropertyIgnore]
        new DateTime UpdateDate { get; }

        [AppEnginePropertyIgnore]
        new DateTime UpdateTime { get; }

        [AppEnginePropertyIgnore]
        new string DataSource { get; }

        #endregion Inherited Properties
    }
}
