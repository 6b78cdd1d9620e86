/*
 * Holds one serial-number reference on a complaint, keyed by its line number in the SerialNumbers
 * collection.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Complaint
{
    public class ComplaintSerialNumbers : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public int DocEntry { get; set; }
        [ReadOnly(true)]
        public string Object { get; set; }
        [ReadOnly(true)]
        public int LogInst { get; set; }
        public int? U_ComplaintNo { get; set; }
        /// <summary>
        /// This is a nullable integer, so a line may hold no system number.
        /// </summary>
        public int? U_SysNumber { get; set; }
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (ComplaintSerialNumbers)this.MemberwiseClone();
        }
        public new ComplaintSerialNumbers Clone()
        {
            return (ComplaintSerialNumbers)this.MemberwiseClone();
        }
    }

}
