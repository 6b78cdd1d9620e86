/*
 * Holds one MRP link record keyed by a nullable int Code. It ties a recommendation code and
 * document type to a base document's entry, number and line, along with a quantity, item type,
 * item code and revision. Both Clone methods return a shallow copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MRPLink
{
    public class MRPLink : AppEngineUdo, ICloneable
    {


        /// <summary>
        /// The key is int?, so a new instance has a null Code rather than 0.
        /// </summary>
        [Key]
        public int? Code { get; set; }
        public string Name { get; set; }
        public string U_PFDBVersion { get; set; }
        public string U_PFVersion { get; set; }
        public string U_RecomendationCode { get; set; }
        public string U_DocumentType { get; set; }
        public int? U_BaseDocEntry { get; set; }
        public int? U_BaseDocNum { get; set; }
        public int? U_BaseDocLine { get; set; }
        public double? U_Quantity { get; set; }
        public string U_ItemType { get; set; }
        public string U_ItemCode { get; set; }
        public string U_Revision { get; set; }
        object ICloneable.Clone()
        {
            return (MRPLink)this.MemberwiseClone();
        }

        public MRPLink Clone()
        {
            return (MRPLink)this.MemberwiseClone();
        }

    }
}
