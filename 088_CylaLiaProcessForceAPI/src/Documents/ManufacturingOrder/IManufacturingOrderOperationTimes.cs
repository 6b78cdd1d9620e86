/*
 * Declares the row contract for operation time lines of a manufacturing order, tied to its own
 * object code by the child-bean attribute and enumerable as a sequence of its own type. All five
 * identity columns, VisOrder included, carry the ignore marker. Every other field is a plain
 * get/set value: actual and remaining run and setup times, completion percentages, five dimensions
 * and a project.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_MOR18_CODE")]
    public interface IManufacturingOrderOperationTimes :
        IUDOChildBean,
        IEnumerable<IManufacturingOrderOperationTimes>, System.Collections.IEnumerable
    {

        [AppEnginePropertyIgnore]
        int DocEntry { get; }

        [AppEnginePropertyIgnore]
        int LineId { get; }

        [AppEnginePropertyIgnore]
        int VisOrder { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        double U_ActualRunTime { get; set; }

        double U_remainingRTime { get; set; }

        double U_PercRTComplete { get; set; }

        double U_ActualSetpTime { get; set; }

        double U_RemainingSTime { get; set; }

        double U_PercSTComplete { get; set; }

        string U_Dimension1 { get; set; }

        string U_Dimension2 { get; set; }

        string U_Dimension3 { get; set; }

        string U_Dimension4 { get; set; }

        string U_Dimension5 { get; set; }

        string U_Project { get; set; }
    }
}
