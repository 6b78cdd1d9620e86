/*
 * Declares a log entry for PDC activity. Each record stores an employee ID, a PDC login, an
 * activity type, the U_DirAcces flag, client and user strings, a user ID, and separate date and
 * time values. Code and Name are get-only, so the key and name cannot be set through this
 * interface, while every U_ field can.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.PDCLog
{
    [AppEngineUDOBean( Ignore = false, ObjectType = "PDCLog", ObjectCode = "CT_PF_PDC_Log", TableName = "@CT_PF_OPDL")]
    public interface IPDCLog : IUDOBean
    {
        [AppEngineProperty( IsMasterKey = true)]
        string Code { get; }
        string Name { get; }
        int DocEntry { get; }
        string Canceled { get; }
        string Object { get; }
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

        int U_EmplID { get; set; }
        string U_PDCLogin { get; set; }
        string U_ActType { get; set; }

        /// <summary>
        /// The attribute lists the enum values 1 and 2 beside the strings Y and N in matching
        /// order, with 2 as its last argument.
        /// </summary>
        [EnumType( new int[] {1, 2}, new string[] {"Y", "N"}, 2)]
        YesNoType U_DirAcces { get; set; }

        string U_Client { get; set; }
        string U_User { get; set; }

        int U_SAPUSerID { get; set; }

        DateTime U_Date { get; set; }
        /// <summary>
        /// U_Time is a full DateTime marked TimeType and is kept apart from U_Date.
        /// </summary>
        [TimeType]
        DateTime U_Time { get; set; }
    }
}
