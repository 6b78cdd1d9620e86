/*
 * Declares a supplier score card keyed by Code and tied to a business partner through U_BpCode. It
 * holds integer counters for days early, days late, quantity over and quantity under, free notes,
 * and an Attachments member whose type is both one attachment line and an enumerable of them.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Other.SupplierScoreCard
{
    [AppEngineUDOBean( Ignore = false, ObjectType = "SupplierScoreCard", ObjectCode = "CT_PF_SupplierSC", TableName = "@CT_PF_BSSC")]
    public interface ISupplierScoreCard : IUDOBean
    {
        [AppEngineProperty( IsMasterKey = true)]
        string Code { get; }
        int DocEntry { get; }

        /// <summary>
        /// U_BpCode is the only member in this interface set to Required = true.
        /// </summary>
        [AppEngineProperty( Required = true)]
        string U_BpCode { get; set; }

        [AppEnginePropertyIgnore]
        string DS_BpName { get; set; }
        int U_NoOfDaysEarly { get; set; }
        int U_NoOfDaysLate { get; set; }
        int U_QuantityOver { get; set; }
        int U_QuantityUnder { get; set; }
        string U_Notes { get; set; }

        /// <summary>
        /// Attachments is marked ignored yet has a setter, unlike the get-only line collections on
        /// the other headers.
        /// </summary>
        [AppEnginePropertyIgnore]
        ISupplierScoreCardAttachments Attachments { get; set; }
    }


    [AppEngineUDOChildBean( ObjectCode = "CT_PF_SupplierSC", TableName = "CT_PF_SSC1")]
    public interface ISupplierScoreCardAttachments : IUDOChildBean, IEnumerable<ISupplierScoreCardAttachments>
    {
        int DocEntry { get; }
        int LineId { get; }
        int VisOrder { get; }
        string Object { get; }
        int LogInst { get; }

        string U_Path { get; set; }
        string U_FullPath { get; set; }
        string U_FileName { get; set; }
        DateTime U_AttDate { get; set; }
    }
}
