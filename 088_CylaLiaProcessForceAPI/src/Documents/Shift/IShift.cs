/*
 * Describes a work shift master record keyed by a read-only Code, with editable shift code, name
 * and remarks and read-only system fields.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Shift
{
    [AppEngineUDOBean(Ignore = false, ObjectCode = "CT_PF_Shift", ObjectType = "Shift", TableName = "@CT_PF_OSHF")]
    public interface IShift : IUDOBean, IDisposable
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; }

        string Name { get; }

        int DocEntry { get; }

        /// <summary>
        /// Marked Required, so a shift cannot be given without its code even though Code itself has
        /// no setter.
        /// </summary>
        [AppEngineProperty(Required = true)]
        string U_ShfCode { get; set; }

        string U_ShfName { get; set; }

        string U_ShfRemarks { get; set; }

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
    }
}
