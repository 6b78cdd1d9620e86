/*
 * Describes one qualification line of a trade. Through IEnumerable<IQualification> it also stands
 * for the whole set of lines, so one object can be iterated for all of them.
 */
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Trade
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_TRD2_CODE")]
    public interface IQualification : IUDOChildBean, IEnumerable<IQualification>
    {
        string Code { get; }
        
        int LineId { get; }
        
        string Object { get; }
        
        int LogInst { get; }

        string U_QualificationCode { get; set; }

        string U_Description { get; set; }

        string U_Class { get; set; }
    
    }
}
