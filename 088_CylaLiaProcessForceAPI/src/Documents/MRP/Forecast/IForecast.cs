/*
 * Describes a forecast header stored as a user-defined object. It holds a string master key Code,
 * a forecast code and name, a start and end date, an owner code, a ViewType, and the Rows lines.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.MRP.Forecast
{
    [AppEngineUDOBeanAttribute(ObjectType = "Forecast", ObjectCode = "CT_PF_Forecast", TableName = "@CT_PF_OMFC")]
    public interface IForecast : IUDOBean
    {


        [AppEngineProperty(IsMasterKey = true)]
        new string Code { get; set; }


        new string Name { get; set; }
        string U_ForecastCode { get; set; }
        string U_ForecastName { get; set; }
        DateTime U_StartDate { get; set; }
        DateTime U_EndDate { get; set; }
        string U_OwnerCode { get; set; }
        ViewType U_View { get; set; }
        IRows Rows { get; set; }

    }
}
