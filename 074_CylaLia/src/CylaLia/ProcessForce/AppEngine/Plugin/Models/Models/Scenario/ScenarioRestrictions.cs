/*
 * A scenario restriction row that refers to an object through U_Code, U_ObjectCode and a nullable
 * U_DocEntry. It also holds a U_Selected flag and an optional CardType in U_BpType. None of these
 * reference fields is required, and the key is U_LineNum.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

    public class ScenarioRestrictions : AppEngineUdo, ICloneable
    {
        public string U_Code { get; set; }

        public string U_ObjectCode { get; set; }

        public int? U_DocEntry { get; set; }

        public YesNoType? U_Selected { get; set; }

        public CardType? U_BpType { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return (ScenarioRestrictions)this.MemberwiseClone();
        }

        public ScenarioRestrictions Clone()
        {
            return (ScenarioRestrictions)this.MemberwiseClone();
        }
    }
}
