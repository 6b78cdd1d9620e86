/*
 * Declares the printer master record, keyed by Code. The printer name, address and code are the
 * only writable fields; every other property is read-only through this interface.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.PrinterMasterData
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "PrinterMasterData", ObjectCode = "CT_PF_PrintMstData", TableName = "@CT_PF_OPMD")]
    public interface IPrinterMasterData : IUDOBean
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

        /// <summary>
        /// The create and update timestamps and DataSource carry the ignore attribute, while the
        /// other system columns above do not.
        /// </summary>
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

        string U_PrinterName { get; set; }

        string U_PrinterAddress { get; set; }

        string U_PrinterCode { get; set; }

    }
}
