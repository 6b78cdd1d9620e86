/*
 * Per-warehouse settings contained in Scenario.Warehouses: demand, supply and inventory-inclusion
 * flags, plus the same batch filter fields as the scenario header, U_BatchReleased through
 * U_BatchExpTo. Every field except U_LineNum can be null, so each setting can be left unset on its
 * own. The key is U_LineNum.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

    public class ScenarioWhsInfo : AppEngineUdo, ICloneable
    {
        public string U_WhsCode { get; set; }

        public YesNoType? U_Demand { get; set; }

        public YesNoType? U_Supply { get; set; }

        public YesNoType? U_BatchReleased { get; set; }

        public YesNoType? U_BatchNotAcc { get; set; }

        public YesNoType? U_BatchLocked { get; set; }

        public YesNoType? U_BatchExpDate { get; set; }

        public DateTime? U_BatchExpFrom { get; set; }

        public DateTime? U_BatchExpTo { get; set; }

        public YesNoType? U_InclInventory { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (ScenarioWhsInfo)this.MemberwiseClone();
        }

        public ScenarioWhsInfo Clone()
        {
            return (ScenarioWhsInfo)this.MemberwiseClone();
        }
    }
}
