/*
 * Describes sample batch sizes for a costs comparison, and the interface enumerates its own type
 * to walk all rows. Each row gives a batch size, a description and a string default flag. It also
 * gives total costs split into material, resources, fixed overhead and variable overhead, with
 * their sum.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CylaLia.ProcessForce.API.Documents.Costing.CostsComparison
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_CMP1")]
    public interface IExampleBatchSizes : IUDOChildBean, IEnumerable<IExampleBatchSizes>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }

        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        string U_IsDefault { get; set; }

        double U_BatchSize { get; set; }

        string U_Description { get; set; }

        double U_TCMaterial { get; set; }

        double U_TCResources { get; set; }

        double U_TCFixOH { get; set; }

        double U_TCVarOH { get; set; }

        double U_TCTotal { get; set; }


    }
}
