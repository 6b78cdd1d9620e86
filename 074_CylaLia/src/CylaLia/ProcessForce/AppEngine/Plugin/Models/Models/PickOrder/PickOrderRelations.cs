/*
 * Holds one relation row that links two optional line numbers, keyed by U_LineNum and marked
 * read-only along with DocEntry, and makes shallow copies through both Clone forms.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickOrder
{
    public class PickOrderRelations : AppEngineUdo,ICloneable
    {
        [ReadOnly(true)]
        public int DocEntry { get; set; }
       public int? U_ReqItemLineNo { get; set; }
        public int? U_PickItemLineNo { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

       object ICloneable.Clone()
        {
            return (PickOrderRelations)this.MemberwiseClone();
        }

        /// <summary>
        /// Hides the inherited Clone so callers get a typed shallow copy without casting.
        /// </summary>
        public new PickOrderRelations Clone()
        {
            return (PickOrderRelations)this.MemberwiseClone();
        }
    }
}
