/*
 * Holds one linked-tool line of a resource: a tool code and the U_LineNum key that identifies it
 * inside the parent's contained LinkedTools list. Clone returns a shallow copy.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Resource
{
    public class ResourceLinkedTools : AppEngineUdo, ICloneable
    {
        public string U_LinkToolCode { get; set; }
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public ResourceLinkedTools Clone()
        {
            return (ResourceLinkedTools)this.MemberwiseClone();
        }
    }

}
