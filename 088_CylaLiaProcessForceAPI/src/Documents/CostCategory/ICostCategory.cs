/*
 * Declares a cost category record with get-only key and audit fields and settable version and
 * remarks strings, and it carries no AppEngine attributes. Another ICostCategory is declared in
 * the Costing.CostCategory namespace, so a file importing both namespaces must qualify the name.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.CostCategory
{
    public interface ICostCategory : IUDOBean {
        string Code { get; }

        string Name { get; }

        int DocEntry { get; }

        string Canceled { get; }

        string Object { get; }

        int LogInst { get; }

        int UserSign { get; }

        string Transfered { get; }

        DateTime CreateDate { get; }

        DateTime CreateTime { get; }

        DateTime UpdateDate { get; }

        DateTime UpdateTime { get; }

        string DataSource { get; }

        string U_PFVersion { get; set; }

        string U_PFDBVersion { get; set; }

        string U_Remarks { get; set; }
    }
}
