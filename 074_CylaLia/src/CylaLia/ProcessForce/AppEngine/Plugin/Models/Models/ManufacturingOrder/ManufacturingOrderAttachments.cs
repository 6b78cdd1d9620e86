/*
 * Holds one attachment line of a manufacturing order. It has a read-only DocEntry, Object and
 * LogInst, the U_FullPath, U_AttPath and U_AttFileName strings and a nullable attachment date,
 * keyed by U_LineNum. Clone returns a shallow copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder
{
    public class ManufacturingOrderAttachments : AppEngineUdo, ICloneable
    {

        [ReadOnly(true)]
        public int DocEntry { get; set; }
        [ReadOnly(true)]
        public string Object { get; set; }
        [ReadOnly(true)]
        public int LogInst { get; set; }
        public string U_FullPath { get; set; }
        public string U_AttPath { get; set; }
        public string U_AttFileName { get; set; }
        public DateTime? U_AttDate { get; set; }
        /// <summary>
        /// The read-only int key reads 0 on a new line until a number is filled in.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return (ManufacturingOrderAttachments)this.MemberwiseClone();
        }

        public ManufacturingOrderAttachments Clone()
        {
            return (ManufacturingOrderAttachments)this.MemberwiseClone();
        }

    }
}
