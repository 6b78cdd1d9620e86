/*
 * Holds one relation row that links two optional line numbers, keyed by the read-only U_LineNum,
 * and makes shallow copies through both Clone forms; unlike the pick order row it has no DocEntry.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt
{
    public class PickReceiptRelations: AppEngineUdo,ICloneable
    {
        public int? U_ReqItemLineNo { get; set; }
        public int? U_PickItemLineNo { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (PickReceiptRelations)this.MemberwiseClone();
        }

        public new PickReceiptRelations Clone()
        {
            return (PickReceiptRelations)this.MemberwiseClone();
        }
    }
}
