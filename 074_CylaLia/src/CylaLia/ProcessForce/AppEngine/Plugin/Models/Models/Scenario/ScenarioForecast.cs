/*
 * Links a scenario row to a forecast by code, with a U_Selected flag that may be null, which
 * differs from an explicit no. The key is U_LineNum, and the flat fields make Clone's copy
 * independent.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

    public class ScenarioForecast : AppEngineUdo, ICloneable
    {
        public string U_ForecastCode { get; set; }

        public YesNoType? U_Selected { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return (ScenarioForecast)this.MemberwiseClone();
        }

        public ScenarioForecast Clone()
        {
            return (ScenarioForecast)this.MemberwiseClone();
        }
    }
}
