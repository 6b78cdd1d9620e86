/*
 * Defines the hour-type enum and the rate line of a trade. Each rate line carries an hour type,
 * department, hourly rate, currency and a start and end date, and the interface enumerates itself
 * like the other child lines.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade
{
    /// <summary>
    /// The two arrays list values and codes in matching order, so 1 sits with "N" and 2 with "O";
    /// adding a member means extending both arrays.
    /// </summary>
    [EnumType(new []{1, 2}, new string[]{"N", "O"}, 1)]
    public enum HourType
    {
        NormalHours = 1,
        OvertimeHours = 2
    }
    
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_TRD1_CODE")]
    public interface IRate : IUDOChildBean, IEnumerable<IRate>
    {
        
        string Code { get; }
        
        int LineId { get; }
        
        string Object { get; }
        
        int LogInst { get; }
        
        HourType U_TypeOfHours { get; set; }

        string U_Department { get; set; }

        double U_HourlyRate { get; set; }

        DateTime U_StartDate { get; set; }

        DateTime U_EndDate { get; set; }

        string U_Currency { get; set; }

    }
}
