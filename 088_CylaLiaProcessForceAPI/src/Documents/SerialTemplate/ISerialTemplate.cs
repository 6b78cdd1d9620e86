/*
 * Describes a serial and batch number template keyed by a settable Code. It keeps three parallel
 * groups for distribution, manufacturer and lot numbers, and each group has a counter, a template
 * string and a date format string. A flag and a procedure name offer a stored procedure instead,
 * and CanUseProcedure reports a read-only result for that choice.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.SerialTemplate;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.SerialTemplate
{
    [AppEngineUDOBean(Ignore = false, ObjectCode = "CT_PF_SerialTemplate", ObjectType = "SerialTemplate", TableName = "@CT_PF_OSTM", UDOVersion = "UDO_10")]
    public interface ISerialTemplate : IUDOBean, IDisposable
    {
        [AppEngineProperty(IsMasterKey = true)]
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

        [AppEnginePropertyIgnore]
        string DataSource { get; }

        string U_TemplateName { get; set; }

        /// <summary>
        /// The distribution date format; U_MnfDtFr and U_LotDtFrmt play the same role for the other
        /// two groups.
        /// </summary>
        string U_DistDtFr { get; set; }

        string U_DistTempl { get; set; }

        /// <summary>
        /// The counters are ints, so each group's running number is limited by int range.
        /// </summary>
        int U_DistCntr { get; set; }

        int U_MnfCntr { get; set; }

        string U_MnfTempl { get; set; }

        string U_MnfDtFr { get; set; }

        int U_LotCntr { get; set; }

        string U_LotTempl { get; set; }

        string U_LotDtFrmt { get; set; }

        YesNoType U_UseProcedure { get; set; }

        string U_ProcedureName { get; set; }

        /// <summary>
        /// Has no setter and no attribute; the implementing class computes it.
        /// </summary>
        bool CanUseProcedure { get; }

    }
}
