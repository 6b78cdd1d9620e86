/*
 * Holds one check-list record on the AppEngineUdo base, keyed by Code. Its numeric fields and
 * U_Checked are nullable, so an unset value stays null instead of becoming zero or a default enum
 * member.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemPropertyCheckList
{
    public class ItemPropertyCheckList: CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {
        [Key]
        public string Code { get; set; }

        public string Name { get; set; }

        public string U_OprCode { get; set; }

        public string U_RscCode { get; set; }

        public string U_PrpCode { get; set; }

        public Int32? U_MorEntry { get; set; }

        public Int32? U_RscLine { get; set; }

        public string U_WordCode { get; set; }

        public string U_Remarks { get; set; }

        public string U_CurrentWordCode { get; set; }

        public string U_CurrentRemarks { get; set; }

        public Double? U_Value { get; set; }

        public YesNoType? U_Checked { get; set; }

        public Int32? U_EmplID { get; set; }
        /// <summary>
        /// Both Clone methods copy every field with MemberwiseClone; with only strings and nullable
        /// value types here, the copy shares no mutable state with the original.
        /// </summary>
        object ICloneable.Clone()
        {
            return (ItemPropertyCheckList)this.MemberwiseClone();
        }

        public ItemPropertyCheckList Clone()
        {
            return (ItemPropertyCheckList)this.MemberwiseClone();
        }
    }
}
