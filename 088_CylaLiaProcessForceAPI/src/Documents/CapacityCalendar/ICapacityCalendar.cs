/*
 * Describes a capacity calendar record over IUDOBean, with get-only key and audit fields, a
 * settable code, name and remarks, and two child collections, Resources and Periods. Unlike the
 * resource calendar's children, both collections are get-only. Callers therefore work on the
 * instances the implementation supplies instead of assigning new ones.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.CapacityCalendar
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "CapacityCalendar", ObjectCode = "CT_PF_CapCalendar", TableName = "@CT_PF_OCAL", UDOVersion= "UDO_10")]
    public interface ICapacityCalendar : IUDOBean
    {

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
        /// Marked Required; each of the two child interfaces carries a Required U_CalCode of its
        /// own as well.
        /// </summary>
        [AppEngineProperty(Required = true)]
        string U_CalCode { get; set; }

        string U_CalName { get; set; }

        string U_CalRemarks { get; set; }

        ICapacityCalendarResources Resources { get; }

        ICapacityCalendarPeriods Periods { get; }

    }
}
