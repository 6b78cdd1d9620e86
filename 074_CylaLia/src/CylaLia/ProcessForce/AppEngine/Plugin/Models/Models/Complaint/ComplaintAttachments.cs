/*
 * Describes one file attached to a complaint: its path, full path, file name and an optional date.
 * Each entry is keyed by its line number within the owning complaint's Attachments list.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Complaint
{
    public class ComplaintAttachments : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public int DocEntry { get; set; }
        [ReadOnly(true)]
        public string Object { get; set; }
        [ReadOnly(true)]
        public int LogInst { get; set; }
        public string U_Path { get; set; }
        public string U_FullPath { get; set; }
        public string U_FileName { get; set; }
        public DateTime? U_AttDate { get; set; }
        /// <summary>
        /// U_LineNum is the key, so it must be unique among one complaint's attachments. It is
        /// marked read-only, so clients are not meant to change it.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (ComplaintAttachments)this.MemberwiseClone();
        }
        public new ComplaintAttachments Clone()
        {
            return (ComplaintAttachments)this.MemberwiseClone();
        }
    }

}
