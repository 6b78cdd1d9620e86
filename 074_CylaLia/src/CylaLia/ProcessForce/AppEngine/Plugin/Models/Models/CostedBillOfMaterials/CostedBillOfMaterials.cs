/*
 * Holds one costed bill of materials keyed by a writable Code. It records the item, revision,
 * warehouse and routing being priced, and the cost category used. It also holds quantity,
 * batch-size and yield inputs, four optional YesNoType switches, and stored cost totals for
 * material, resources, fixed and variable overhead with their percentages. The class performs no
 * calculation and only carries these values.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.CostedBillOfMaterials
{
    public class CostedBillOfMaterials : AppEngineUdo, ICloneable
    {
        [Key]
        public  string Code { get; set; }
        public  string Name { get; set; }
        [ReadOnly(true)]
        public  int DocEntry { get; set; }
        [ReadOnly(true)]
        public  string Object { get; set; }
        [ReadOnly(true)]
        public  int LogInst { get; set; }
        [ReadOnly(true)]
        public  int UserSign { get; set; }
        public  string U_ItemCode { get; set; }
        public  string U_RevCode { get; set; }
        public  string U_WhsCode { get; set; }
        public  string U_RtgCode { get; set; }
        public  string U_CostCategoryCode { get; set; }
        public  double? U_Quantity { get; set; }
        public  double? U_BatchSize { get; set; }
        public  double? U_CCBatchSize { get; set; }
        public  double? U_Yield { get; set; }
        /// <summary>
        /// The switch is nullable, so each one has three states: unset, or one of the YesNoType
        /// members.
        /// </summary>
        public YesNoType? U_UseRealRMCosts { get; set; } 
        public YesNoType? U_UseFGBatchSize { get; set; }
        public YesNoType? U_UseCPCosts { get; set; } 
        public YesNoType? U_UseSCCosts { get; set; } 
        /// <summary>
        /// Nothing here derives U_TCTotal or the Prct fields from the component totals. They stay
        /// consistent only if they are written together.
        /// </summary>
        public  double? U_TCMaterial { get; set; }
        public  double? U_TCResources { get; set; }
        public  double? U_TCFixedOH { get; set; }
        public  double? U_TCVariableOH { get; set; }
        public  double? U_TCTotal { get; set; }
        public  double? U_TCMaterialPrct { get; set; }
        public  double? U_TCResourcesPrct { get; set; }
        public  double? U_TCFixedOHPrct { get; set; }
        public  double? U_TCVariableOHPrct { get; set; }
        public  string U_Remarks { get; set; }

        object ICloneable.Clone()
        {
            return (CostedBillOfMaterials)this.MemberwiseClone();
        }
        public new CostedBillOfMaterials Clone()
        {
            return (CostedBillOfMaterials)this.MemberwiseClone();
        }
    }

}
