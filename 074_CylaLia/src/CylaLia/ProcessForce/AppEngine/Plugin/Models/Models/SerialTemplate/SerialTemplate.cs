/*
 * A serial template record keyed by its string Code, holding separate counter, template and
 * date-format fields for the Dist, Mnf and Lot numbering groups plus an optional procedure name.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SerialTemplate
{
    public class SerialTemplate : AppEngineUdo, ICloneable
    {
        [Key]
        public string Code { get; set; }
        /// <summary>
        /// Name and the system fields below are marked ReadOnly in component metadata; they can
        /// still be assigned in code.
        /// </summary>
        [ReadOnly(true)]
        public string Name { get; set; }
        [ReadOnly(true)]
        public int DocEntry { get; set; }
        [ReadOnly(true)]
        public string Object { get; set; }
        [ReadOnly(true)]
        public int LogInst { get; set; }
        [ReadOnly(true)]
        public int UserSign { get; set; }
        public string U_TemplateName { get; set; }
        public string U_DistDtFr { get; set; }
        public string U_DistTempl { get; set; }
        /// <summary>
        /// Counters are nullable ints, so an unset counter stays null rather than 0.
        /// </summary>
        public int? U_DistCntr { get; set; }
        public int? U_MnfCntr { get; set; }
        public string U_MnfTempl { get; set; }
        public string U_MnfDtFr { get; set; }
        public int? U_LotCntr { get; set; }
        public string U_LotTempl { get; set; }
        public string U_LotDtFrmt { get; set; }
        /// <summary>
        /// Nullable flag paired with U_ProcedureName; the class does not enforce that a name is
        /// present when the flag is set.
        /// </summary>
        public YesNoType? U_UseProcedure { get; set; }
        public string U_ProcedureName { get; set; }

        object ICloneable.Clone()
        {
            return (SerialTemplate)base.MemberwiseClone();
        }

        public new SerialTemplate Clone()
        {
            return (SerialTemplate)base.MemberwiseClone();
        }

    }
}
