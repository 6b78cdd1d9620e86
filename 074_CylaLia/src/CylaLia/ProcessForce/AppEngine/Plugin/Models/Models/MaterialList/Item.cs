/*
 * Holds one line of a material list: item code and revision, a description, a nullable quantity,
 * unit of measure, warehouse and issue type. The line is keyed by the read-only U_LineNum, and
 * Clone gives a shallow copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaterialList
{
    public class Item : AppEngineUdo, ICloneable
    {

        public string U_ItemCode { get; set; }
        public string U_RevisionCode { get; set; }
        public string U_Description { get; set; }
        /// <summary>
        /// Quantity is double?, so a line with no quantity set reads null, not 0.
        /// </summary>
        public double? U_Quantity { get; set; }
        public string U_UoM { get; set; }
        public string U_WhsCode { get; set; }
        public string U_IssueType { get; set; }
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return (Item)this.MemberwiseClone();
        }

        public Item Clone()
        {
            return (Item)this.MemberwiseClone();
        }

    }
}
