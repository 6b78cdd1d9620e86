/*
 * Defines a downtime reason group as only a Code and Name, keyed by Code, with typed and
 * ICloneable shallow copies.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Documents
{
    public class DownTimeReasonGroups : AppEngineUdo, ICloneable
    {
        public string Name { get; set; }
        [Key]
        public string  Code { get; set; }
        object ICloneable.Clone()
        {
            return (DownTimeReasonGroups)this.MemberwiseClone();
        }
        /// <summary>
        /// The class holds only two strings, so this shallow copy is fully independent of the
        /// original.
        /// </summary>
        public new DownTimeReasonGroups Clone()
        {
            return (DownTimeReasonGroups)this.MemberwiseClone();
        }
    }

}
