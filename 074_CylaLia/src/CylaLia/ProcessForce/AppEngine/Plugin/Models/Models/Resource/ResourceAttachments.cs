/*
 * Holds one attachment line of a resource: full path, path, file name and an optional date, keyed
 * by U_LineNum within the parent's Attachments list. Clone is shallow, but these fields are
 * strings, ints and nullable dates, so the copy shares nothing that can change.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Resource
{
    public class ResourceAttachments : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public string Code { get; set; }
        [ReadOnly(true)]
        public string Object { get; set; }
        [ReadOnly(true)]
        public int LogInst { get; set; }

        public string U_FullPath { get; set; }
        public string U_Path { get; set; }
        public string U_FileName { get; set; }
        public DateTime? U_AttDate { get; set; }
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public ResourceAttachments Clone()
        {
            return (ResourceAttachments)this.MemberwiseClone();
        }
    }

}
