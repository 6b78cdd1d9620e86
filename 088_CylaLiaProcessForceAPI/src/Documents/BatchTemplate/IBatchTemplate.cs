/*
 * Declares the batch template record, keyed by a settable Code, with U_TemplateName marked
 * Required. It carries two parallel groups of template, date format and counter fields: one plain
 * group and one with the Supp prefix, using the same types. Audit fields such as DocEntry,
 * UserSign and LogInst are get-only, and the four create and update date and time fields also
 * carry AppEnginePropertyIgnore.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.BatchTemplate
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "BatchTemplate", ObjectCode = "CT_PF_BatchTemplate", TableName = "@CT_PF_OBTM", UDOVersion = "UDO_10")]
    public interface IBatchTemplate : IUDOBean, IDisposable
    {
        [AppEnginePropertyAttribute(IsMasterKey = true)]
        string Code { get; set; }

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

        string DataSource { get; }

        [AppEnginePropertyAttribute(Required=true)]
        string U_TemplateName { get; set; }

        string U_Remarks { get; set; }

        string U_Template { get; set; }

        string U_DateFormat { get; set; }

        int U_Counter { get; set; }

        string U_SuppTemplate { get; set; }
        string U_SuppDateFormat { get; set; }
        int U_SuppCounter { get; set; }
    }
}
