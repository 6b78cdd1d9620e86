/*
 * Declares the test protocol group master record on table @CT_PF_OTCG: read-only system columns
 * plus three settable U_ fields for the group's code, name and remarks. It is IDisposable, so a
 * caller holding an instance should dispose it when done.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolGroup
{
    #region TestProtocolGroup
    [AppEngineUDOBean(Ignore = false, ObjectType = "TestProtocolGroup", ObjectCode = "CT_PF_TestPrclGrp", TableName = "@CT_PF_OTCG")]
    public interface ITestProtocolGroup : IUDOBean, IDisposable
    {
        /// <summary>
        /// Code is the master key and has only a getter, so it cannot be written through this
        /// interface.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; }

        string Name { get; }

        int DocEntry { get; }

        string Canceled { get; }

        string Object { get; }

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

        /// <summary>
        /// Has the same name as U_GrpCode on ITestProtocolTemplate, and that template exposes a
        /// DS_TestProtocolGroupName next to it.
        /// </summary>
        string U_GrpCode { get; set; }

        string U_GrpName { get; set; }

        string U_GrpRemarks { get; set; }
    }
    #endregion
}
