/*
 * Records one reason code cited on a complaint, keyed by its line number in the Reasons
 * collection.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Complaint
{
    public class ComplaintReasons : AppEngineUdo, ICloneable
    {

        public int? U_ComplaintNo { get; set; }
        /// <summary>
        /// This is a plain string with no attribute linking it to a ComplaintReason record, so this
        /// class does not check that the code exists.
        /// </summary>
        public string U_RsnCode { get; set; }
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (ComplaintReasons)this.MemberwiseClone();
        }
        public new ComplaintReasons Clone()
        {
            return (ComplaintReasons)this.MemberwiseClone();
        }
    }

}
