/*
 * Declares a child row of a meter reading, bound to CT_PF_MRD1_Code, holding level, meter type and
 * unit, readings and usage totals.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading
{
    [AppEngineUDOChildBeanAttribute(ObjectCode = "CT_PF_MRD1_Code")]
    public interface IInheritence : IUDOChildBean, IEnumerable<IInheritence>
    {
        /// <summary>
        /// Unlike the other child rows, these bookkeeping members carry no ignore attribute, and
        /// DocEntry and VisOrder are also exposed.
        /// </summary>
        Int32 DocEntry { get; }
        Int32 LineId { get; }
        Int32 VisOrder { get; }
        String Object { get; }
        Int32 LogInst { get; }

        String U_Level { get; set; }
        String U_MICode { get; set; }
        String U_MeterType { get; set; }
        String U_MeterUnit { get; set; }
        YesNoType U_Inherited { get; set; }
        double U_Reading { get; set; }
        double U_DerivedReading { get; set; }
        double U_CalculatedTotalUsage { get; set; }
        double U_CalculatedUsageSinceInstall { get; set; }
        double U_TotalUsage { get; set; }
        double U_UsageSinceInstall { get; set; }
    }
}
