/*
 * Holds one word line of a resource property: a word code marked Required and the U_LineNum key.
 * Clone returns a shallow copy.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceProperty
{
    public class ResourcePropertyWords : AppEngineUdo, ICloneable
    {
        [Required]
        public string U_WordCode { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public ResourcePropertyWords Clone()
        {
            return (ResourcePropertyWords)this.MemberwiseClone();
        }
    }

}
