/*
 * Holds one batch reference on a complaint, identified by its line number within the complaint's
 * Batches collection.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Complaint
{
    public class ComplaintBatches : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public string Object { get; set; }
        [ReadOnly(true)]
        public int LogInst { get; set; }
        /// <summary>
        /// This is nullable, so a line can exist without a complaint number. Its tie to a complaint
        /// comes from containment in Complaint.Batches.
        /// </summary>
        public int? U_ComplaintNo { get; set; }
        public string U_Batch { get; set; }
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (ComplaintBatches)this.MemberwiseClone();
        }
        public new ComplaintBatches Clone()
        {
            return (ComplaintBatches)this.MemberwiseClone();
        }
    }

}
